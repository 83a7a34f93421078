/*
 * Tests the ABI inclusion-list writer once through MEF composition by contract name, as a host
 * finds it, and once by calling its static Export directly with no peaks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Text;
using ABIInclusionListExport;
using Xunit;

namespace Tests
{
    public class AbiInclusionListWriterTests
    {
        [Fact]
        public void HostComposesAndWritesPeaks()
        {
            var container = new CompositionContainer(new AssemblyCatalog(typeof(AbiInclusionListWriter).Assembly));
            var writer = container.GetExport<Action<IEnumerable<IDictionary<string, object>>, Stream>, IDictionary<string, object>>("Nonlinear.Rothbury.Lcms.InclusionListWriter");
            Assert.Equal("ABI inclusion list", writer.Metadata["Name"]);
            var stream = new MemoryStream();
            writer.Value(new[]
            {
                new Dictionary<string, object> {{"mz", 512.34567}, {"retentionTimeMean", TimeSpan.FromMinutes(12.5)}},
                new Dictionary<string, object> {{"mz", 600.1}, {"retentionTimeMean", TimeSpan.FromMinutes(3.25)}}
            }, stream);
            // Each value is printed with four decimals and joined by tabs with no line breaks:
            // 512.34567 rounds to 512.3457 and 3.25 minutes pads to 3.2500.
            Assert.Equal("512.3457\t12.5000\t600.1000\t3.2500", Encoding.ASCII.GetString(stream.ToArray()));
        }

        [Fact]
        public void EmptySequenceWritesNothingAndLeavesStreamOpen()
        {
            var stream = new MemoryStream();
            AbiInclusionListWriter.Export(new IDictionary<string, object>[0], stream);
            Assert.Equal(0, stream.Length);
            // CanWrite staying true shows Export leaves disposing the stream to its caller.
            Assert.True(stream.CanWrite);
        }
    }
}
