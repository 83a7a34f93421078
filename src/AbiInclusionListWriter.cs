using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Text;
using MsmsImportExport;

namespace ABIInclusionListExport
{
    /// <summary>
    /// Writer for ABI inclusion lists.
    /// </summary>
    /// <remarks>
    /// Uses <see cref="DictionaryExtensions"/> in order to make this assembly more robust and
    /// to avoid direct references to Lcms assemblies.
    /// </remarks>
    public static class AbiInclusionListWriter
    {
        /// <summary>
        /// Exports an inclusion list.
        /// </summary>
        /// <param name="peaks">The peaks to include in the inclusion list.</param>
        /// <param name="stream">The stream to write the inclusion list to.</param>
        [Export("Nonlinear.Rothbury.Lcms.InclusionListWriter")]
        [ExportMetadata("Name", "ABI inclusion list")]
        [ExportMetadata("FileFilter", "ABI inclusion list files (*.txt)|*.txt")]
        public static void Export(IEnumerable<IDictionary<string, object>> peaks, Stream stream)
        {
            // ASCII suffices because the output holds only digits, '.', '-' and tabs.
            var writer = new StreamWriter(stream, Encoding.ASCII) {AutoFlush = false};
            bool writingFirst = true;
            // An empty sequence writes nothing at all.
            foreach (var peak in peaks)
            {
                // Tab-separate peaks
                if (writingFirst)
                    writingFirst = false;
                else
                    writer.Write("\t");

                writer.Write(ToString(peak));
            }

            // The writer is never disposed, so this Flush is the only thing that pushes buffered
            // text into the stream; the caller keeps ownership of the stream.
            writer.Flush();
        }

        private static string ToString(IDictionary<string, object> peak)
        {
            var time = peak.Get<TimeSpan>("retentionTimeMean").TotalMinutes;
            var mz = peak.Get<double>("mz");
            // Invariant culture keeps the decimal point a '.' whatever the machine's locale, and
            // F4 rounds to four places, e.g. mz 512.34567 becomes "512.3457", 12.5 minutes becomes
            // "12.5000".
            return string.Format(CultureInfo.InvariantCulture, "{0:F4}\t{1:F4}", mz, time);
        }
    }
}
