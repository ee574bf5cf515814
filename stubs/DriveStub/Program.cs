// Stand-in for the real drive: answers the drive's serial protocol on one end of a pseudo-terminal. It shares no code with the program.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace DriveStub
{
    /// <summary>
    /// One row of the parameter table. Values are kept as plain numbers; a signed parameter's
    /// negative value goes on the wire as a two's complement word.
    /// </summary>
    class Param
    {
        public string SerialNum;
        public ushort Address;
        public int Default;
        public int Min;
        public int Max;
        public bool IsUnsigned;
        public int ModifyStatus;

        public bool IsMonitor => SerialNum.StartsWith("U");
    }

    class Program
    {
        const ushort VersionRegister = 0x2000;
        const byte Unused = 0xFF;

        // Error statuses sent in byte 4 of an error reply.
        const byte ErrAddress = 0x02;
        const byte ErrRange = 0x03;
        const byte ErrReadOnly = 0x05;
        const byte ErrSampling = 0x80;

        static FileStream _input;
        static FileStream _output;
        static readonly object WriteLock = new object();
        static readonly Stopwatch Clock = Stopwatch.StartNew();

        static Dictionary<ushort, Param> _params = new Dictionary<ushort, Param>();
        static Dictionary<ushort, int> _values = new Dictionary<ushort, int>();
        static ushort _modelWord;
        static ushort _version = 3715;

        static byte[] _channels = { Unused, Unused, Unused, Unused };
        static int _periodMs = 1;
        static volatile bool _sampling;
        static int _run;   // counts starts, so a sampling thread from an earlier run stops

        static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: DriveStub.exe PTY PARAM_TABLE PRODUCT_TABLE [MODEL] [VERSION]");
                return 2;
            }
            string model;
            try
            {
                LoadParams(args[1]);
                // An empty model name means the first model of the product table.
                model = LoadModel(args[2], args.Length > 3 && args[3] != "" ? args[3] : null);
                if (args.Length > 4 && args[4] != "")
                    _version = ushort.Parse(args[4]);

                // Two streams on the same device, so the sampling thread can write while the
                // main thread waits in Read.
                _input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
                _output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            }
            catch (Exception ex)
            {
                Log("cannot start: " + ex.Message);
                return 1;
            }
            Log($"ready on {args[0]}: {_params.Count} parameters, model {model} (word {_modelWord:X4}), version {_version}");

            List<byte> pending = new List<byte>();
            byte[] buf = new byte[256];
            while (true)
            {
                int n;
                try
                {
                    n = _input.Read(buf, 0, buf.Length);
                }
                catch (IOException ex)
                {
                    Log("read failed, stopping: " + ex.Message);
                    return 1;
                }
                if (n <= 0)
                {
                    // The other side is gone for now; wait for it instead of spinning.
                    Thread.Sleep(50);
                    continue;
                }
                pending.AddRange(buf.Take(n));
                while (true)
                {
                    // Resynchronise: drop anything before the next A5.
                    int start = pending.IndexOf(0xA5);
                    if (start < 0) { pending.Clear(); break; }
                    pending.RemoveRange(0, start);
                    if (pending.Count < 8) break;
                    byte[] frame = pending.Take(8).ToArray();
                    if (Crc16(frame, 6) != (ushort)(frame[6] | frame[7] << 8))
                    {
                        // Not a request: skip this A5 and look for the next one.
                        Log("bad CRC, skipping " + BitConverter.ToString(frame));
                        pending.RemoveAt(0);
                        continue;
                    }
                    pending.RemoveRange(0, 8);
                    Serve(frame);
                }
            }
        }

        static void LoadParams(string path)
        {
            foreach (XElement e in XDocument.Load(path).Descendants("XmlParaItem"))
            {
                Param p = new Param
                {
                    SerialNum = (string)e.Attribute("SerialNum"),
                    Address = ushort.Parse((string)e.Attribute("ModbusAddress")),
                    Default = int.Parse((string)e.Attribute("DefaultVal")),
                    Min = int.Parse((string)e.Attribute("Min")),
                    Max = int.Parse((string)e.Attribute("Max")),
                    IsUnsigned = ((string)e.Attribute("IsUnsigned") ?? "false").ToLower() == "true",
                    ModifyStatus = int.Parse((string)e.Attribute("ModifyStatus") ?? "0"),
                };
                _params[p.Address] = p;
                _values[p.Address] = p.Default;
            }
        }

        /// <summary>
        /// Finds the model (the first of the table when none is named) and builds the model word.
        /// </summary>
        static string LoadModel(string path, string name)
        {
            foreach (XElement e in XDocument.Load(path).Descendants("DriverModelInfo"))
            {
                string modelName = (string)e.Element("ModelName");
                if (name != null && name != modelName)
                    continue;
                int productCode = (int)e.Element("ProductCode");
                int model = (int)e.Element("Model");
                int power = (int)e.Element("PowerSection");
                _modelWord = (ushort)((productCode & 0xF) << 12 | (model & 0xF) << 8 | (power & 0xFF));
                return modelName;
            }
            throw new ArgumentException("model not in the product table: " + name);
        }

        static void Serve(byte[] req)
        {
            byte cmd = req[1];
            ushort address = (ushort)(req[2] | req[3] << 8);
            ushort value = (ushort)(req[4] | req[5] << 8);
            string what = $"{cmd:X2} addr={address:X4} val={value:X4}";

            if (cmd == 0x34)
            {
                // Stop under the write lock, so no frame follows this reply.
                lock (WriteLock)
                {
                    _sampling = false;
                    Write(Reply(req, cmd, 0));
                }
                Log(what + " -> sampling stopped");
                return;
            }
            if (_sampling && cmd != 0x30 && cmd != 0x33)
            {
                Send(Error(req, ErrSampling), what + " -> error 80 (sampling)");
                return;
            }

            Param p;
            _params.TryGetValue(address, out p);
            switch (cmd)
            {
                case 0x30:
                    Send(Reply(req, cmd, 0), what + " -> comm test ok");
                    break;
                case 0x31:
                    _channels = new[] { req[2], req[3], req[4], req[5] };
                    Send(Reply(req, cmd, value), what + " -> channels " + BitConverter.ToString(_channels));
                    break;
                case 0x32:
                    // The program puts the period in bytes 2-3 (the address field); a request
                    // with the period in bytes 4-5 instead is accepted too.
                    _periodMs = Math.Max(1, (int)(address != 0 ? address : value));
                    Send(Reply(req, cmd, value), what + $" -> period {_periodMs} ms");
                    break;
                case 0x33:
                    if (!_sampling)
                    {
                        Send(Reply(req, cmd, 0), what + " -> sampling started");
                        _sampling = true;
                        int run = ++_run;
                        new Thread(() => SampleLoop(run)) { IsBackground = true }.Start();
                    }
                    else
                        Send(Reply(req, cmd, 0), what + " -> already sampling");
                    break;
                case 0x41:
                    if (address == VersionRegister)
                        Send(Reply(req, cmd, _version), what + $" -> version {_version}");
                    else if (p == null)
                        Send(Error(req, ErrAddress), what + " -> error 02");
                    else
                    {
                        int v = ValueOf(p, Clock.Elapsed.TotalSeconds);
                        Send(Reply(req, cmd, (ushort)v), what + $" -> {p.SerialNum} = {v}");
                    }
                    break;
                case 0x42:
                    if (address == VersionRegister)
                        Send(Error(req, ErrReadOnly), what + " -> error 05");
                    else if (p == null)
                        Send(Error(req, ErrAddress), what + " -> error 02");
                    else if (p.IsMonitor || p.ModifyStatus == 2)
                        Send(Error(req, ErrReadOnly), what + $" -> {p.SerialNum} read-only, error 05");
                    else
                    {
                        int v = p.IsUnsigned ? value : (short)value;
                        if (v < p.Min || v > p.Max)
                            Send(Error(req, ErrRange), what + $" -> {p.SerialNum} {v} outside [{p.Min},{p.Max}], error 03");
                        else
                        {
                            _values[address] = v;
                            Send(Reply(req, cmd, value), what + $" -> {p.SerialNum} := {v}");
                        }
                    }
                    break;
                case 0x51:
                    Send(Reply(req, cmd, _modelWord), what + $" -> model word {_modelWord:X4}");
                    break;
                case 0x52:
                case 0x53:
                case 0x54:
                case 0x55:
                case 0x56:
                    if (p == null)
                    {
                        Send(Error(req, ErrAddress), what + " -> error 02");
                        break;
                    }
                    int answer = cmd == 0x52 ? p.Min : cmd == 0x53 ? p.Max : cmd == 0x54 ? p.Default : p.ModifyStatus;
                    Send(Reply(req, cmd, (ushort)answer), what + $" -> {p.SerialNum}: {answer}");
                    break;
                default:
                    Log(what + " -> unknown command, ignored");
                    break;
            }
        }

        /// <summary>
        /// The value of a parameter at time t (seconds). Monitor values swing around their
        /// default: a 4 s sine with 20% amplitude, each U0 number shifted by its own phase.
        /// </summary>
        static int ValueOf(Param p, double t)
        {
            if (!p.IsMonitor)
                return _values[p.Address];
            double amplitude = p.Default != 0 ? 0.2 * Math.Abs(p.Default) : 0.1 * (p.Max - p.Min);
            double phase = MonitorNumber(p) * Math.PI / 3;
            double v = p.Default + amplitude * Math.Sin(2 * Math.PI * t / 4.0 + phase);
            return (int)Math.Round(Math.Max(p.Min, Math.Min(p.Max, v)));
        }

        static int MonitorNumber(Param p)
        {
            int n;
            return int.TryParse(p.SerialNum.Substring(p.SerialNum.IndexOf('-') + 1), out n) ? n : 0;
        }

        /// <summary>
        /// Sends a 68-byte frame every 8 sampling periods until sampling stops: AA 55, a counter,
        /// 32 words (word i is a sample of channel i % 4), then the XOR of bytes 0-66.
        /// </summary>
        static void SampleLoop(int run)
        {
            Param[] sources = _channels
                .Select(c => c == Unused ? null : _params.Values.FirstOrDefault(p => p.IsMonitor && MonitorNumber(p) == c))
                .ToArray();
            int period = _periodMs;
            byte counter = 0;
            double t = Clock.Elapsed.TotalSeconds;
            while (_sampling && run == _run)
            {
                byte[] frame = new byte[68];
                frame[0] = 0xAA;
                frame[1] = 0x55;
                frame[2] = counter++;
                for (int i = 0; i < 32; i++)
                {
                    Param p = sources[i % 4];
                    ushort w = p == null ? (ushort)0 : (ushort)ValueOf(p, t + (i / 4) * period / 1000.0);
                    frame[3 + 2 * i] = (byte)w;
                    frame[4 + 2 * i] = (byte)(w >> 8);
                }
                byte x = 0;
                for (int i = 0; i < 67; i++)
                    x ^= frame[i];
                frame[67] = x;

                // Keep to the schedule; after a long stall start again from now.
                t += 8 * period / 1000.0;
                double wait = t - Clock.Elapsed.TotalSeconds;
                if (wait > 0)
                    Thread.Sleep((int)(wait * 1000));
                else if (wait < -1)
                    t = Clock.Elapsed.TotalSeconds;

                lock (WriteLock)
                {
                    if (!_sampling || run != _run)
                        break;
                    Write(frame);
                }
            }
        }

        static byte[] Reply(byte[] req, byte cmd, ushort value)
        {
            return Frame(cmd, req[2], req[3], (byte)value, (byte)(value >> 8));
        }

        static byte[] Error(byte[] req, byte status)
        {
            return Frame((byte)(0x80 | req[1]), req[2], req[3], status, 0);
        }

        static byte[] Frame(byte cmd, byte a0, byte a1, byte v0, byte v1)
        {
            byte[] f = { 0xA5, cmd, a0, a1, v0, v1, 0, 0 };
            ushort crc = Crc16(f, 6);
            f[6] = (byte)crc;
            f[7] = (byte)(crc >> 8);
            return f;
        }

        static void Send(byte[] reply, string logLine)
        {
            lock (WriteLock)
            {
                Write(reply);
            }
            Log(logLine);
        }

        static void Write(byte[] data)
        {
            try
            {
                _output.Write(data, 0, data.Length);
                _output.Flush();
            }
            catch (IOException ex)
            {
                Log("write failed: " + ex.Message);
            }
        }

        /// <summary>
        /// CRC-16/MODBUS: start 0xFFFF, reflected polynomial 0xA001.
        /// </summary>
        static ushort Crc16(byte[] data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)(crc >> 1 ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        static void Log(string line)
        {
            Console.Error.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {line}");
        }
    }
}
