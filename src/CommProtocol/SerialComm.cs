/*
 * Talks to the drive over one shared serial port with fixed 8-byte request and reply frames. Init
 * opens the port and attaches a handler that copies incoming bytes into _bufQueue; InitDataFrames
 * must run before ReadWords or WriteWord, which pick the frame class for a function code, send its
 * request through SandR, wait for eight reply bytes and let the frame class extract the word.
 * Locker guards the queue and holds each send-and-receive as one unit. ReadSampleData sends
 * nothing and pulls 68-byte 0xAA 0x55 frames already queued, while the batch methods loop over
 * parameters and gather per-item error lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO.Ports;

using VariableFrequencyDrive.Utility;
using VariableFrequencyDrive.Definition;
using VariableFrequencyDrive.Definition.ParamInfo;
using VariableFrequencyDrive.CommProtocol.DataFrameProcess;

namespace VariableFrequencyDrive.CommProtocol
{
    class SerialComm
    {
        /// <summary>
        /// Guards _bufQueue against the receive handler and keeps each SandR send-and-receive
        /// whole; the same thread retakes it inside ReceiveData and Flush, which Monitor locks
        /// allow.
        /// </summary>
        static readonly object Locker = new object();
        /// <summary>
        /// Base wait in milliseconds for ReceiveData; Init sets it to 100 and
        /// RefreshTimeOutAndRetries sets it to the caller's timeout.
        /// </summary>
        private static int _readTimeOut = 400;
        private static int _writeTimeOut = 500;
        /// <summary>
        /// Attempts per exchange in SandR; with 0 or less nothing is sent and SandR's one-byte
        /// placeholder fails CheckData with ReadWriteErr.
        /// </summary>
        public static int RetryNum = 3;

        /// <summary>
        /// Setting index to baud rate: 0 gives 300, each step doubles up to 7 (38400), and 8 gives
        /// 57600.
        /// </summary>
        static Dictionary<int, int> _baudRate = new Dictionary<int, int>
        {   
            {0,300},
            {1,600},
            {2,1200},
            {3,2400},
            {4,4800},
            {5,9600},
            {6,19200},
            {7,38400},
            {8,57600}
        };

        /// <summary>
        /// Setting index to parity number; 0, 1 and 2 map to themselves and 3 maps to 0, the same
        /// as index 0.
        /// </summary>
        static Dictionary<int, int> _parity = new Dictionary<int, int>
        {
            {0, 0},
            {1, 1},
            {2, 2},
            {3, 0}
        };

        /// <summary>
        /// Null until InitDataFrames runs, so ReadWords and WriteWord throw NullReferenceException
        /// if called earlier.
        /// </summary>
        private static Dictionary<FunctionCode, IDataFrame> _dicDataFrames;
        private static SerialPort _serialPort;
        /// <summary>
        /// Bytes received but not yet consumed, filled by _sp_DataReceived and drained by
        /// ReceiveData, ReceiveAllData and Flush.
        /// </summary>
        private static Queue<byte> _bufQueue;

        /// <summary>
        /// Runs on the port's event thread. It moves every byte already received into _bufQueue,
        /// where ReceiveData and ReceiveAllData read it under Locker, so it reads and enqueues under
        /// Locker too. Read errors are dropped, so the reader waiting on the queue ends with TimeOut
        /// instead.
        /// </summary>
        static void _sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                lock (Locker)
                {
                    // BytesToRead is sampled once; bytes arriving after this are moved by the next
                    // event or the next poll.
                    int bytesToRead = _serialPort.BytesToRead;
                    byte[] buf = new byte[bytesToRead];
                    _serialPort.Read(buf, 0, bytesToRead);
                    foreach (byte b in buf)
                    {
                        _bufQueue.Enqueue(b);
                    }
                }
            }
            catch (Exception) { }
        }

        public static void Init(SerialPort sp, int timeout, int retryNum)
        {
            lock (Locker)
            {
                _serialPort = sp;
                // The handler is attached and the port opened before _bufQueue exists; an early
                // event waits on Locker, held here until the queue is created. If Open throws, the
                // exception reaches the caller and the queue stays unset.
                _serialPort.DataReceived += new SerialDataReceivedEventHandler(_sp_DataReceived);
                _serialPort.Open();
                _bufQueue = new Queue<byte>();
                // The read base starts at 100 ms; RefreshTimeOutAndRetries changes it later.
                _readTimeOut = 100;
                _writeTimeOut = 500;
                RetryNum = retryNum;
            }
        }

        public static void Close()
        {
            // Exceptions are swallowed, so calling Close twice or on a faulted port does not
            // throw.
            try
            {
                lock (Locker)
                {
                    if (_serialPort == null) return;
                    _serialPort.Close();
                    _serialPort.Dispose();
                    _bufQueue.Clear();
                }
            }
            catch { }
        }

        public static void InitDataFrames()
        {
            // One shared frame object per function code; the frame classes shown keep no fields,
            // so one instance serves every call.
            _dicDataFrames = new Dictionary<FunctionCode, IDataFrame>() 
            { 
                { FunctionCode.ModelVersion, new ReadModelVersion() },
                { FunctionCode.LowerLimit, new ReadInternalLowerLimit() },
                { FunctionCode.UpperLimit, new ReadInternalUpperLimit() },
                { FunctionCode.FactoryDefault, new ReadInternalFactoryDefault() },
                { FunctionCode.Attributes, new ReadInternalAttributes() },
                { FunctionCode.U0Attributes, new ReadInternalU0Attributes() },
                { FunctionCode.ReadParaVal, new ReadParaVal() },
                { FunctionCode.WriteParaVal, new WriteParaVal() },
                { FunctionCode.CommTest, new CommunicationTest() },
                { FunctionCode.ChannelConfig, new ChannelConfig() },
                { FunctionCode.OscParamConfig, new OscParamConfig() },
                { FunctionCode.OscStart, new OscStart() },
                { FunctionCode.OscStop, new OscStop() },
            };
        }

        /// <summary>
        /// 读取字
        /// </summary>
        /// <param name="function"></param>
        /// <param name="address"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static ErrorCode ReadWords(FunctionCode function, ushort address, ushort val, out ushort value)
        {
            // value stays 0 on every failure path.
            value = 0;
            if (!_dicDataFrames.ContainsKey(function))
                return ErrorCode.UnKnowFunc;

            IDataFrame dataFrame = _dicDataFrames[function];
            // val is boxed as the request's data word; the read frames ignore it except
            // ReadParaVal, which writes it into bytes 4–5.
            byte[] send_buf = dataFrame.Request_Buffer(address, val);
            byte[] rece_buf;
            // SandR sends with retries, waits for eight bytes and runs CheckData with the
            // request's function byte.
            ErrorCode err = SandR(send_buf, out rece_buf);
            if (err != ErrorCode.Success) return err;
            ushort[] res_words;            
            // Response_Buffer repeats CheckData with the frame's own code and takes the word from
            // bytes 4–5.
            err = dataFrame.Response_Buffer(rece_buf, out res_words);
            if (err == ErrorCode.Success)
            {
                value = res_words[0];
            }
            return err;
        }

        /// <summary>
        /// 写一个字
        /// </summary>
        /// <param name="function"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static ErrorCode WriteWord(FunctionCode function, ushort address, object value)
        {
            if (!_dicDataFrames.ContainsKey(function))
                return ErrorCode.UnKnowFunc;

            IDataFrame dataFrame = _dicDataFrames[function];
            // WriteParaVal converts value with Convert.ToUInt16, so a negative or too-large number
            // throws OverflowException here, outside any catch.
            byte[] send_buf = dataFrame.Request_Buffer(address, value);
            byte[] rece_buf;
            ErrorCode err = SandR(send_buf, out rece_buf);
            if (err != ErrorCode.Success) return err;
            ushort[] res_words;

            // The echoed word is discarded; only the status is returned.
            return dataFrame.Response_Buffer(rece_buf, out res_words);
        }

        /// <summary>
        /// 读取采样数据
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static ErrorCode ReadSampleData(out ushort[] value)
        {
            value = new ushort[0];
            // No request is sent: this only collects frames the drive has already streamed into
            // the queue.
            ReceiveSampledData dataFrame = new ReceiveSampledData();
            byte[] rece_buf;

            // 68 is the frame size; the buffer returned holds 68 bytes per valid frame found,
            // possibly none, and Success is returned even then.
            ErrorCode err = ReceiveAllData(68, out rece_buf);
            if (err != ErrorCode.Success) return err;

            return dataFrame.Response_Buffer(rece_buf, out value);
        }

        /// <summary>
        /// 清除缓存区和缓冲区
        /// </summary>
        public static void Flush()
        {
            // These run outside Locker and throw InvalidOperationException on a closed port;
            // SendData calls Flush only after its IsOpen check and inside its try.
            _serialPort.DiscardInBuffer();
            _serialPort.DiscardOutBuffer();
            lock (Locker)
            {
                // Clearing the queue after the hardware buffers drops any bytes the handler
                // already moved, so stale replies cannot be read as the next answer.
                _bufQueue.Clear();
            }
        }

        /// <summary>
        /// 发送串口数据
        /// </summary>
        /// <param name="buf">发送的数据的缓冲</param>
        /// <returns></returns>
        static ErrorCode SendData(byte[] buf)
        {
            if (_serialPort == null || !_serialPort.IsOpen)
                return ErrorCode.UnConnect;
            try
            {
                // Flushing before each write, retries included, keeps leftover bytes from an
                // earlier or failed exchange out of this reply.
                Flush();
                _serialPort.Write(buf, 0, buf.Length);
                return ErrorCode.Success;
            }
            catch
            {
                // Any write exception, such as a write timeout, becomes SendDataErr, and SandR
                // then retries.
                return ErrorCode.SendDataErr;
            }
        }

        /// <summary>
        /// 接收串口数据
        /// </summary>
        /// <returns></returns>
        static ErrorCode ReceiveData(int count, out byte[] res)
        {
            res = new byte[count];
            if (_serialPort == null || !_serialPort.IsOpen)
                return ErrorCode.UnConnect;
            // Allows 10 ms per expected byte plus the base, then IsTimeOut stretches it by 4/3:
            // for 8 bytes and a 100 ms base, 180 ms becomes a 240 ms limit.
            int tempTimeout = count * 10 + _readTimeOut;
            DateTime begin = DateTime.Now;
            int received = 0;

            try
            {
                while (true)
                {
                    // Mono's SerialPort never raises DataReceived, so the waiting bytes are moved
                    // into the queue here (its Read of 0 bytes would block).
                    if (_serialPort.BytesToRead > 0) _sp_DataReceived(null, null);
                    // The count check runs without the lock; the dequeue itself runs under Locker.
                    if (_bufQueue.Count > 0 && received < count)
                    {
                        lock (Locker)
                        {
                            int remaining = count - received;
                            // Takes at most the missing bytes, so anything beyond count stays
                            // queued until the next Flush.
                            int len = _bufQueue.Count > remaining ? remaining : _bufQueue.Count;
                            byte[] tempbuf = Dequeue(len);
                            Array.Copy(tempbuf, 0, res, received, len);
                            received += len;
                        }
                    }

                    if (received >= count)
                        return ErrorCode.Success;
                    if (IsTimeOut(begin, tempTimeout))
                        return ErrorCode.TimeOut;

                    // Polls every 5 ms until the bytes arrive or the limit passes; on TimeOut res
                    // holds whatever arrived, with zeros after it.
                    Thread.Sleep(5);
                }
            }
            catch
            {
                return ErrorCode.RevcDataErr;
            }
        }

        /// <summary>
        /// 协议帧超多接收数据转换
        /// </summary>
        /// <param name="count">接收的数据字节个数</param>
        /// <param name="res">转换后的响应数据</param>
        /// <returns></returns>
        static ErrorCode ReceiveAllData(int count, out byte[] res)
        {
            res = new byte[count];
            if (_serialPort == null || !_serialPort.IsOpen)
                return ErrorCode.UnConnect;

            List<byte> finalreslist = new List<byte>();
            try
            {
                // The whole scan holds Locker and does not wait: it works only on bytes already
                // queued.
                lock (Locker)
                {
                    // Mono's SerialPort never raises DataReceived, so the waiting bytes are moved
                    // into the queue here (its Read of 0 bytes would block).
                    if (_serialPort.BytesToRead > 0) _sp_DataReceived(null, null);
                    // Scans only while more than 68 bytes are queued, so a lone frame of exactly
                    // 68 bytes stays queued until more bytes arrive.
                    while (_bufQueue.Count > 68)
                    {
                        // Bytes before a 0xAA header are dropped one at a time; a byte after 0xAA
                        // that is not 0x55 is dropped as well.
                        if (_bufQueue.Dequeue() == 0xAA)//AA为协议第一个字节
                        {
                            if (_bufQueue.Dequeue() == 0x55)//55为协议第二个字节
                            {
                                // AA55 出现 取66个字节组成一整帧
                                List<byte> templist = new List<byte>();
                                // At least 67 bytes remain after the two header bytes, so taking
                                // 66 cannot run the queue dry.
                                byte[] readbuf = Dequeue(66);
                                templist.Add(0xAA);
                                templist.Add(0x55);
                                templist.AddRange(readbuf);
                                // Frames failing the XOR check are dropped with no error.
                                if (IsOK(templist))
                                {
                                    finalreslist.AddRange(templist);                               
                                }
                            }
                        }
                    }
                    // Replaces the count-sized buffer, so the length of res is 68 times the number
                    // of valid frames.
                    res = finalreslist.ToArray();
                    return ErrorCode.Success;
                }
            }
            catch
            {
                return ErrorCode.RevcDataErr;
            }
        }

        /// <summary>
        /// 异或校验第一个字节到倒数第二个字节
        /// </summary>
        /// <param name="buf">一整帧数据</param>
        /// <returns></returns>
        static bool IsOK(List<byte> buf)
        {
            byte temp=0;
            // XORs bytes 0 through Count−2: the first pass folds bytes 0 and 1 and skips ahead,
            // then each later byte is folded in. For a 68-byte frame the header gives 0xAA ^ 0x55
            // = 0xFF, bytes 2–66 are folded on, and the result must equal byte 67.
            for (int i = 0; i < buf.Count-1; i++)
            {
                if (i == 0)
                {
                    temp = (byte)(buf[0] ^ buf[1]);
                    i++;
                }
                else
                {
                    temp = (byte)(temp ^ buf[i]);
                }
            }
            return (temp == buf[buf.Count - 1]);
        }

        /// <summary>
        /// 通讯是否超时
        /// </summary>
        /// <param name="begin">开始的时间</param>
        /// <param name="timeout">允许的超时的时间</param>
        /// <returns></returns>
        static bool IsTimeOut(DateTime begin, int timeout)
        {
            // Uses 4/3 of the given limit, so 180 allows up to 240 ms elapsed, measured on the
            // wall clock.
            return (DateTime.Now - begin).TotalMilliseconds > timeout * 4 / 3.0;
        }

        /// <summary>
        /// 取出前面的几个字节
        /// </summary>
        /// <param name="count">取出的字节数</param>
        /// <returns></returns>
        static byte[] Dequeue(int count)
        {
            // Queue.Dequeue throws InvalidOperationException if fewer than count bytes are queued;
            // callers hold Locker and limit count to what is there.
            List<byte> list = new List<byte>();
            for (int i = 0; i < count; i++)
            {
                list.Add(_bufQueue.Dequeue());
            }
            return list.ToArray();
        }

        /// <summary>
        /// 发送串口数据并接收响应数据
        /// </summary>
        /// <param name="buf">发送数据的缓冲区</param>
        /// <param name="val">接收响应数据的缓冲区</param>
        /// <returns></returns>
        static ErrorCode SandR(byte[] buf, out byte[] val)
        {
            // Placeholder reply; if RetryNum is 0 or less the loop never runs and CheckData
            // rejects this one byte with ReadWriteErr.
            val = new byte[1];
            ErrorCode err = ErrorCode.Success;
            // Retries only on send or receive failure (UnConnect, SendDataErr, TimeOut,
            // RevcDataErr); a CRC or device error in a full reply is not retried.
            for (int i = 0; i < RetryNum; i++)
            {
                // Holding Locker across send and receive keeps another thread's exchange from
                // interleaving; Flush and ReceiveData retake it on this thread.
                lock (Locker)
                {
                    err = SendData(buf);
                    if (err == ErrorCode.Success)
                        err = ReceiveData(8, out val);
                    if (err == ErrorCode.Success)
                        break;
                }
            }
            if (err != ErrorCode.Success) return err;

            // buf[1] is the request's function byte, used to spot the device's error reply.
            return CheckData(val, buf[1]);
        }

        public static ErrorCode CheckData(byte[] buf, byte functionCode)
        {
            // A shorter reply cannot hold the header, address, data and CRC.
            if (buf.Length < 8)
                return ErrorCode.ReadWriteErr;
            ErrorCode err = CheckCrc(buf);
            if (err != ErrorCode.Success) return err;

            // An error reply sets the top bit of the function byte, e.g. 0x42 becomes 0xC2, with
            // the error code in byte 4; any other function byte counts as success once the CRC
            // matches.
            if (buf[1] == (0x80 | functionCode))
            {
                return ErrorType(buf[4]);
            }
            return err;
        }

        static ErrorCode CheckCrc(byte[] buf)
        {
            if (buf.Length < 8)
                return ErrorCode.ReadWriteErr;
            byte loCrc, hiCrc;
            // The CRC covers every byte except the last two, which hold it low byte first, the
            // order Request_Buffer writes.
            DataAlgorithm.CalcCrc(buf, buf.Length - 2, out loCrc, out hiCrc);
            if (hiCrc != buf[buf.Length - 1] || loCrc != buf[buf.Length - 2])
                return ErrorCode.CrcErr;
            return ErrorCode.Success;
        }

        public static ErrorCode ErrorType(byte b)
        {
            switch (b)
            {
                // Code 0x00 maps to Success, so an error reply carrying 0 passes CheckData; codes
                // outside 0x00–0x08 and 0x80 become UnKnow.
                case 0x00:
                    return ErrorCode.Success;
                case 0x01:
                    return ErrorCode.ReadWriteErr;
                case 0x02:
                    return ErrorCode.AddressErr;
                case 0x03:
                    return ErrorCode.ParameterErr;
                case 0x04:
                    return ErrorCode.SaveFuncCodeBusy;
                case 0x05:
                    return ErrorCode.ReadOnly;
                case 0x06:
                    return ErrorCode.CrcErr;
                case 0x07:
                    return ErrorCode.PwdErr;
                case 0x08:
                    return ErrorCode.SystemLocked;
                case 0x80:
                    return ErrorCode.OscRunning;
                default:
                    return ErrorCode.UnKnow;
            }
        }

        public static void RefreshTimeOutAndRetries(int retryNum, int timeout)
        {
            // Does nothing before Init has set the port. A timeout of 300 gives an 8-byte receive
            // limit of (80 + 300) × 4/3 ≈ 507 ms.
            if (_serialPort == null) return;
            RetryNum = retryNum;
            _writeTimeOut = timeout;
            _readTimeOut = timeout;
        }
    
        /// <summary>
        /// 写多个参数
        /// </summary>
        /// <param name="function"></param>
        /// <param name="driverVals"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static ErrorCode WriteMultParams(FunctionCode function, List<DriverVal> driverVals, out string errMsg)
        {
            string str = "";
            driverVals.ForEach(delegate(DriverVal item)
            {
                // Each item is written separately with its own retries; a failure adds a line and
                // the loop moves on to the next item.
                ushort addr = Project.Driver.ParameterList.GetModbusAddr(item.SerialNum);
                ErrorCode err = WriteWord(function, addr, (ushort)item.Value);
                if (err != ErrorCode.Success)
                {
                    // Each line is the serial number, a full-width colon, the translated error,
                    // then CRLF.
                    str += string.Format("{0}：{1}\r\n", item.SerialNum, Lang.Tr(err));
                }
            });
            errMsg = str;
            // FailWrite if any item failed, with errMsg listing them; items after a failure are
            // still written.
            if (!string.IsNullOrEmpty(str))
                return ErrorCode.FailWrite;
            return ErrorCode.Success;
        }

        /// <summary>
        /// 读多个参数
        /// </summary>
        /// <param name="function"></param>
        /// <param name="driverVals"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static ErrorCode ReadMultParams(FunctionCode function, List<DriveParam> driveParams,
            out List<DriverVal> driverVals, out string errMsg, Util.Action processbarNotify = null)
        {
            string str = "";
            ErrorCode err;
            List<DriverVal> vals = new List<DriverVal>();
            driveParams.ForEach(delegate(DriveParam item)
            {
                ushort tempVal = 0;
                // Write-only parameters are not read and take their DefaultVal as value.
                err = item.WriteOnly ? ErrorCode.Success : ReadWords(function, item.ModbusAddress, 0, out tempVal);
                if (err != ErrorCode.Success)
                {
                    str += string.Format("{0}：{1}\r\n", item.SerialNum, Lang.Tr(err));
                }
                else
                {
                    // ToValue turns the raw word into the parameter's value; only successful items
                    // go into driverVals.
                    DriverVal val = new DriverVal { SerialNum = item.SerialNum, Value = item.WriteOnly ? item.DefaultVal : item.ToValue(tempVal) };
                    vals.Add(val);
                }

                // 更新参数表上下限和默认值
                if (!item.IsFixed && !item.WriteOnly)
                {
                    ushort tmpMax, tmpMin, tmpDefault;
                    err = ReadParamAttr(item.ModbusAddress, out tmpMax, out tmpMin, out tmpDefault);
                    if (ErrorCode.Success == err)
                    {
                        Project.Driver.ParameterList.SetMaxMinDefaultVal(item.SerialNum, tmpMax, tmpMin, tmpDefault);
                    }
                }

                // Called once per item whatever the outcome, so the progress steps equal
                // driveParams.Count.
                if (processbarNotify != null)
                {
                    processbarNotify();
                }
            });
            errMsg = str;
            driverVals = vals;
            if (!string.IsNullOrEmpty(str))
                return ErrorCode.ReadDataErr;
            return ErrorCode.Success;
        }

        /// <summary>
        /// 读取参数属性
        /// </summary>
        /// <param name="address"></param>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <param name="defaultVal"></param>
        /// <returns></returns>
        private static ErrorCode ReadParamAttr(ushort address, out ushort max, out ushort min, out ushort defaultVal)
        {
            max = 0;
            min = 0;
            defaultVal = 0;
            // Reads upper limit, lower limit, then factory default, stopping at the first failure;
            // outs read before it keep their values, but the caller only uses them on Success.
            ErrorCode res = ReadWords(FunctionCode.UpperLimit, address, 0, out max);
            if (res != ErrorCode.Success)
            {
                return res;
            }

            res = ReadWords(FunctionCode.LowerLimit, address, 0, out min);
            if (res != ErrorCode.Success)
            {
                return res;
            }

            res = ReadWords(FunctionCode.FactoryDefault, address, 0, out defaultVal);
            return res;
        }
    }
}
