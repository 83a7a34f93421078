/*
 * Builds peak dictionaries from command-line pairs, then finds each MEF export under the
 * inclusion-list writer contract and has it write them into the file named first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.IO;
using ABIInclusionListExport;

// Does the host's part: writes the peaks given as "mz minutes" pairs to the file named first.
var peaks = new List<IDictionary<string, object>>();
// Steps by pairs after the file name; an unpaired last argument is dropped.
for (int i = 1; i + 1 < args.Length; i += 2)
    peaks.Add(new Dictionary<string, object>
    {
        {"mz", double.Parse(args[i], CultureInfo.InvariantCulture)},
        {"retentionTimeMean", TimeSpan.FromMinutes(double.Parse(args[i + 1], CultureInfo.InvariantCulture))}
    });

var container = new CompositionContainer(new AssemblyCatalog(typeof(AbiInclusionListWriter).Assembly));
foreach (var writer in container.GetExports<Action<IEnumerable<IDictionary<string, object>>, Stream>, IDictionary<string, object>>("Nonlinear.Rothbury.Lcms.InclusionListWriter"))
{
    Console.WriteLine("{0}: {1}", writer.Metadata["Name"], writer.Metadata["FileFilter"]);
    // File.Create truncates, so with several exports the file keeps only the last writer's output.
    using (var stream = File.Create(args[0]))
        writer.Value(peaks, stream);
}
