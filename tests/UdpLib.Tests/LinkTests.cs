using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Text;
using SmartFrameWork;
using UdpLib;
using Xunit;

// The tests share FcParameterManager's static store, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UdpLib.Tests
{
    public class LinkTests
    {
        private class ProbeEngine : UdpBaseEngine
        {
            public readonly BlockingCollection<string> Received = new BlockingCollection<string>();

            public override void ProcessMessage(string message)
            {
                Received.Add(message);
            }
        }

        [Fact]
        public void WindowAndLinkRefuseWithoutLicence()
        {
            foreach (Func<object> create in new Func<object>[] { () => new FC2005RemoteFrm(), () => new UdpClass() })
            {
                TypeInitializationException e = Assert.Throws<TypeInitializationException>(create);
                Assert.IsType<LicenseException>(e.InnerException);
            }
        }

        [Fact]
        public void HostMenuActionOpensNoWindowWithoutLicence()
        {
            using (MainWindow window = new MainWindow())
            {
                ActionContext context = new ActionContext(window);
                OpenFc2005 action = new OpenFc2005();
                Assert.True(action.IsEnable(context));
                action.perform(context);
                Assert.Null(window.GetEditor(typeof(FC2005RemoteFrm)));
            }
        }

        [Fact]
        public void EngineReceivesSendsLogsAndStops()
        {
            FcParameterManager.SendParameters.Clear();
            using (UdpClient controller = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            using (UdpClient spare = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                controller.Client.ReceiveTimeout = 2000;
                int receivePort = ((IPEndPoint)spare.Client.LocalEndPoint).Port;
                spare.Close();
                ProbeEngine engine = new ProbeEngine
                {
                    LocalIP = "127.0.0.1",
                    ReceivePort = receivePort,
                    BenchIP = "127.0.0.1",
                    LocalPort = ((IPEndPoint)controller.Client.LocalEndPoint).Port
                };
                IPEndPoint from = null;
                engine.Start();
                try
                {
                    Assert.True(engine.Connected);
                    byte[] report = Encoding.ASCII.GetBytes("> 1|0|1|Speed 1500|<");
                    controller.Send(report, report.Length, new IPEndPoint(IPAddress.Loopback, receivePort));
                    Assert.True(engine.Received.TryTake(out string received, 2000));
                    Assert.Equal("> 1|0|1|Speed 1500|<", received);

                    engine.SendMsg("RECORD_QUICK");
                    Assert.Equal("RECORD_QUICK", Encoding.ASCII.GetString(controller.Receive(ref from)));
                    Assert.Equal("RECORD_QUICK", Assert.Single(FcParameterManager.SendParameters).SendCommand);
                }
                finally
                {
                    engine.Stop();
                }

                Assert.False(engine.Connected);
                engine.SendMsg("RECORD_ONECE");
                controller.Client.ReceiveTimeout = 300;
                Assert.Throws<SocketException>(() => controller.Receive(ref from));
                Assert.Single(FcParameterManager.SendParameters);
            }
        }
    }
}
