using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using VariableFrequencyDrive.CommProtocol;
using VariableFrequencyDrive.Definition.OscInfo;
using VariableFrequencyDrive.Oscilloscope;
using Xunit;

namespace VariableFrequencyDrive.Tests
{
    public class OscilloscopeTests : IDisposable
    {
        private static OscilloscopeManager Osc => OscilloscopeManager.Instance;

        public OscilloscopeTests()
        {
            Program.Init();
            string port = Environment.GetEnvironmentVariable("VFD_PORT") ?? "/dev/ttyUSB9";
            SerialComm.Init(new SerialPort(port, 19200, Parity.None, 8, StopBits.One), 500, 3);
        }

        public void Dispose()
        {
            Osc.Stop();
            SerialComm.Close();
        }

        private static OscilloscopeInfo Info(params string[] channels)
        {
            // A null channel gets no curve, so curve indices skip it: Info("U0-03", null, "U0-00")
            // gives curve 0 for channel 0 and curve 1 for channel 2.
            var info = new OscilloscopeInfo { SamplingPeriod = 5 };
            for (int i = 0; i < channels.Length; i++)
                if (channels[i] != null) info.CurveInfos.Add(new CurveInfo { Channel = i, SerialNum = channels[i] });
            info.CurveDataList = info.CurveInfos.ConvertAll(c => new CurveData { SerialNum = c.SerialNum });
            return info;
        }

        /// <summary>
        /// 读一个监视值：采样运行时驱动器回错误80
        /// </summary>
        private static ErrorCode ReadU0() => SerialComm.ReadWords(FunctionCode.ReadParaVal, 4096, 0, out _);

        [Fact]
        public void SamplesFollowTheChannelsAsked()
        {
            // U0-03 母线电压 540±20%, U0-00 输出频率 2500±20%
            var info = Info("U0-03", null, "U0-00");
            Assert.Equal(ErrorCode.Success, Osc.Start(info));
            // While sampling runs, a plain parameter read comes back as OscRunning, and after Stop
            // it succeeds again.
            Assert.Equal(ErrorCode.OscRunning, ReadU0());
            for (int i = 0; i < 5; i++)
            {
                Thread.Sleep(100);
                Assert.Equal(ErrorCode.Success, Osc.ReadSamples());
            }
            Assert.Equal(ErrorCode.Success, Osc.Stop());
            Assert.Equal(ErrorCode.Success, ReadU0());
            Assert.True(info.CurveDataList[0].Values.Count >= 40);
            Assert.Equal(info.CurveDataList[0].Values.Count, info.CurveDataList[1].Values.Count);
            Assert.All(info.CurveDataList[0].Values, v => Assert.InRange(v, 432, 648));
            Assert.All(info.CurveDataList[1].Values, v => Assert.InRange(v, 2000, 3000));
        }

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 2)]
        public void TriggerKeepsSamplesFromTheCrossing(bool isLower, int first)
        {
            var info = Info(null, "U0-01", "U0-02");
            info.Trigger = new TriggerInfo { Enabled = true, TriggerChannel = 2, Threshold = 100, IsLower = isLower };
            // Each sample is four words, one per channel: channels 0 and 3 hold filler 7, channel
            // 1 holds the sample index j, and channel 2 holds the trigger values.
            ushort[] ch2 = { 100, 90, 200, 50 };
            var words = ch2.SelectMany((v, j) => new ushort[] { 7, (ushort)j, v, 7 }).ToArray();
            info.AddSamples(words);
            // With threshold 100, the falling case keeps from index 1 (90 is the first value below
            // 100), and the rising case keeps from index 2 (200 follows 90). Both curves drop the
            // same leading samples.
            Assert.Equal(ch2.Skip(first).Select(v => (double)v), info.CurveDataList[1].Values);
            Assert.Equal(Enumerable.Range(first, 4 - first).Select(v => (double)v), info.CurveDataList[0].Values);
        }

        [Fact]
        public void FrameWithBadXorIsDropped()
        {
            // The private receive queue is reached by reflection so frames can be injected as if
            // they came off the line.
            var queue = (Queue<byte>)typeof(SerialComm).GetField("_bufQueue", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            foreach (byte fill in new byte[] { 9, 1, 2 })
            {
                var frame = new byte[68];
                frame[0] = 0xAA;
                frame[1] = 0x55;
                for (int i = 3; i < 67; i++) frame[i] = fill;
                // Byte 67 is the XOR of bytes 0 to 66; the fill-9 frame has it flipped by 1, so
                // that frame fails the check.
                frame[67] = (byte)(frame.Take(67).Aggregate(0, (x, b) => x ^ b) ^ (fill == 9 ? 1 : 0));
                frame.ToList().ForEach(queue.Enqueue);
            }
            Assert.Equal(ErrorCode.Success, SerialComm.ReadSampleData(out ushort[] words));
            // The bad frame is dropped and the fill-1 frame is returned, its byte pairs 1,1 giving
            // 0x0101; the fill-2 frame stays queued.
            Assert.Equal(Enumerable.Repeat((ushort)0x0101, 32), words);
        }

        [Fact]
        public void StopCopesWithFramesStillArriving()
        {
            // Ten rounds with period 1 and sleeps of 60 to 69 ms move Stop to different points in
            // the frame stream; the read after each Stop shows the drive left sampling mode.
            for (int i = 0; i < 10; i++)
            {
                var info = Info("U0-00");
                info.SamplingPeriod = 1;
                Assert.Equal(ErrorCode.Success, Osc.Start(info));
                Thread.Sleep(60 + i);
                Assert.Equal(ErrorCode.Success, Osc.Stop());
                Assert.Equal(ErrorCode.Success, ReadU0());
            }
        }
    }
}
