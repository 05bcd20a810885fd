/*
 * Tests the COM event providers and sink helpers of ReplyInteract against managed fakes of the
 * connection point interfaces. FakeContainer counts its lookups and hands out one
 * FakeConnectionPoint, which stores each advised sink under a rising cookie and logs every
 * Unadvise, so tests can count live sinks and removals. The providers are expected to look up the
 * point once, advise one sink per added handler, unadvise only a sink whose delegate matches, and
 * unadvise the rest on Dispose. The sink helpers are checked to forward each event only to the
 * delegate set for it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using ReplyInteract;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Managed connection point: records every Advise and Unadvise.
    /// </summary>
    class FakeConnectionPoint : IConnectionPoint
    {
        /// <summary>
        /// Maps cookie to sink; removing entries on Unadvise keeps the count equal to the live
        /// subscriptions.
        /// </summary>
        public Dictionary<int, object> Sinks = new Dictionary<int, object>();
        public List<int> Unadvised = new List<int>();
        /// <summary>
        /// next is incremented before use, so cookies start at 101 and each Advise gets a distinct
        /// one.
        /// </summary>
        int next = 100;

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++next;
            Sinks[pdwCookie] = pUnkSink;
        }

        public void Unadvise(int dwCookie)
        {
            Unadvised.Add(dwCookie);
            Sinks.Remove(dwCookie);
        }

        /// <summary>
        /// These members throw, so any use of them fails the test.
        /// </summary>
        public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotSupportedException(); }
        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
    }

    class FakeContainer : IConnectionPointContainer
    {
        public FakeConnectionPoint Point = new FakeConnectionPoint();
        public int Finds;

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            // The count lets a test check that several handlers share a single lookup.
            Finds++;
            ppCP = Point;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
    }

    public class ReplyInteractTests
    {
        [Fact]
        public void BaseConnectionProviderAdvisesOneSinkPerHandlerAndRemovesOnlyItsOwn()
        {
            FakeContainer container = new FakeContainer();
            IBaseConnectionEvents_EventProvider provider = new IBaseConnectionEvents_EventProvider(container);
            List<string> calls = new List<string>();
            IBaseConnectionEvents_BaseOnLineEventHandler online = (id, state) => calls.Add("online " + id + "," + state);
            IBaseConnectionEvents_OutputDataEventHandler output = (id, data) => calls.Add("output " + data);

            provider.add_BaseOnLine(online);
            provider.add_OutputData(output);
            // Two handlers for different events share one lookup but get two sinks.
            Assert.Equal(1, container.Finds);
            Assert.Equal(2, container.Point.Sinks.Count);

            // Every sink receives every event, and each forwards only its own.
            foreach (IBaseConnectionEvents sink in container.Point.Sinks.Values)
            {
                sink.BaseOnLine(3, 1);
                sink.OutputData(3, "x");
            }
            Assert.Equal(new[] { "online 3,1", "output x" }, calls);

            // A new lambda is a different delegate even with the same shape, so no sink matches
            // and nothing is unadvised.
            provider.remove_BaseOnLine((id, state) => { });
            Assert.Empty(container.Point.Unadvised);

            provider.remove_BaseOnLine(online);
            Assert.Single(container.Point.Unadvised);
            Assert.IsType<IBaseConnectionEvents_SinkHelper>(Assert.Single(container.Point.Sinks.Values));

            // The last sink releases the connection point, which a managed double refuses.
            Assert.Throws<ArgumentException>(() => provider.remove_OutputData(output));
            // The sink is unadvised before the exception, so the point is left empty.
            Assert.Empty(container.Point.Sinks);
        }

        [Fact]
        public void BaseManageProviderNeedsTwoRemovesForATwiceAddedHandlerAndDisposeUnadvisesAll()
        {
            FakeContainer container = new FakeContainer();
            IBaseManageEvents_EventProvider provider = new IBaseManageEvents_EventProvider(container);
            IBaseManageEvents_BasicFeatureEventHandler feature = (a, b, c, d, e, f) => { };
            IBaseManageEvents_BaseConfigEventHandler config = (a, b, c, d, e) => { };

            provider.add_BasicFeature(feature);
            // Adding the same delegate twice advises two sinks, and the config handler makes
            // three.
            provider.add_BasicFeature(feature);
            provider.add_BaseConfig(config);
            Assert.Equal(3, container.Point.Sinks.Count);

            provider.remove_BasicFeature(feature);
            Assert.Equal(2, container.Point.Sinks.Count);
            provider.remove_BasicFeature(feature);
            Assert.Single(container.Point.Sinks);
            // A third remove finds no matching sink and leaves the config sink in place.
            provider.remove_BasicFeature(feature);
            Assert.Single(container.Point.Sinks);

            provider.add_BaseModelInfo((a, b, c, d, e) => { });
            // Dispose unadvises the config and model-info sinks, which with the two feature
            // removals makes four cookies.
            Assert.Throws<ArgumentException>(() => provider.Dispose());
            Assert.Empty(container.Point.Sinks);
            Assert.Equal(4, container.Point.Unadvised.Count);
        }

        [Fact]
        public void SignInProviderEventsAdviseAndDisposeUnadvisesEverySink()
        {
            FakeContainer container = new FakeContainer();
            ISignInEvents_EventProvider provider = new ISignInEvents_EventProvider(container);
            string seen = null;
            ISignInEvents_KeyStatusEventHandler status = (msg, cur, total, tag) => seen = msg + tag;

            provider.KeyStatus += status;
            provider.BaseCmdStatus += (msg, cur, total) => { };
            // Removing a handler that was never added neither advises nor throws, so only two
            // sinks exist.
            provider.KeyAuthorize -= (msg, cur, total) => { };
            Assert.Equal(2, container.Point.Sinks.Count);
            foreach (ISignInEvents sink in container.Point.Sinks.Values)
            {
                // Both sinks receive KeyStatus, but only the one holding status sets seen.
                sink.KeyStatus("ok", 1, 2, "#");
            }
            Assert.Equal("ok#", seen);

            provider.KeyStatus -= status;
            Assert.Single(container.Point.Sinks);
            Assert.Throws<ArgumentException>(() => provider.Dispose());
            Assert.Empty(container.Point.Sinks);
        }

        [Fact]
        public void SinkHelpersCallTheDelegateOfTheirEventAndIgnoreUnsetOnes()
        {
            // Built without a provider, so its delegate field can be set directly.
            IBaseManageEvents_SinkHelper manage = new IBaseManageEvents_SinkHelper();
            int channel = 0;
            manage.m_BaseConfigDelegate = (id, ch, min, max, rf) => channel = ch;
            // BasicFeature has no delegate set and does nothing, so only BaseConfig reaches the
            // lambda and sets channel to 7.
            manage.BasicFeature(1, 2, 3, 4, 5, 6);
            manage.BaseConfig(1, 7, 1, 8, 0);
            Assert.Equal(7, channel);

            IBatchEvaluationEvents_SinkHelper batch = new IBatchEvaluationEvents_SinkHelper();
            string path = null;
            batch.m_DataDownloadSNDelegate = (sn, st, p) => path = sn + p;
            // KeyStatus has no delegate and is ignored, while DataDownloadSN joins the serial and
            // the path.
            batch.KeyStatus("k", 1, 2, "m");
            batch.DataDownloadSN("S1", 0, "/f");
            Assert.Equal("S1/f", path);
        }
    }
}
