/*
 * Deserializes the batch JSON named by the first argument and prints its initiator, checker
 * switches and documents. It then builds one verification item per document and prints each item's
 * priority and XML flag, followed by the primary items. Each line of the second file becomes an
 * error in a protocol, whose status is derived and printed. The exported protocol bytes are
 * written beside that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using RalleTro.TTC.Verification.BE;

namespace Example
{
    /// <summary>
    /// Reads a batch JSON file and a file of verification messages, and prints what the library
    /// makes of them.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Fewer than two arguments returns 1 before any file is read.
            if (args.Length < 2)
            {
                Console.WriteLine("usage: Example.exe <batch.json> <errors.txt>");
                return 1;
            }

            var batch = JsonConvert.DeserializeObject<Batch>(File.ReadAllText(args[0]));
            // The null-conditional reads print empty values instead of throwing when
            // additionalBatchInfo is missing from the JSON.
            Console.WriteLine("initiator: {0}, batchSize: {1}",
                batch.AdditionalBatchInfo?.NameOfInitiator, batch.AdditionalBatchInfo?.BatchSize);
            Console.WriteLine("batch checkers:{0}", Switches(batch.BatchCheckerSettings));

            var items = new VerificationItems();
            foreach (var document in batch.Documents)
            {
                // This is null when identification info or its code is absent, and
                // FormatCheckDocType then stays null too.
                var docTypeCode = document.IdentificationDocInfo?.DocTypeCode;
                Console.WriteLine("{0} {1} isMain: {2} docTypeCode: {3}{4}",
                    document.FileName, document.IdDocument, document.IsMain, docTypeCode,
                    Switches(document.CheckersSettings));

                // The document's type code goes in as text because the item's Priority is decided
                // from FormatCheckDocType.
                items.Add(new VerificationItem
                {
                    DocumentId = document.IdDocument,
                    FileName = document.FileName,
                    AdditionalParameters = new ItemAdditionalParameters { FormatCheckDocType = docTypeCode?.ToString() }
                });
            }

            foreach (var item in items)
            {
                Console.WriteLine("{0}: priority {1}, xml: {2}", item.FileName, item.Priority, item.isXmlFormat());
            }
            Console.WriteLine("primary: {0}", string.Join(", ", items.GetPrimary().ConvertAll(i => i.FileName)));

            var protocol = new VerificationProtocol();
            foreach (var line in File.ReadAllLines(args[1], Encoding.UTF8))
            {
                protocol.Errors.Add(new ActualVerificationError(line));
            }
            // This must run after every line is added, since the status is derived from the Errors
            // list.
            protocol.BuildProtocolStatusFromErrors();
            Console.WriteLine("status: {0}", protocol.Status);

            // The suffix is appended to the full path, so errors.txt is written as
            // errors.txt.protocol.
            File.WriteAllBytes(args[1] + ".protocol", protocol.Export());
            return 0;
        }

        /// <summary>
        /// Builds a suffix with one entry per configured checker, each starting with a space. It
        /// returns an empty string when settings is null or neither checker is present; for
        /// example, only CheckerUfa disabled gives " checkerUfa disabled: True".
        /// </summary>
        private static string Switches(CheckersSettings settings)
        {
            var switches = new List<string>();
            if (settings?.CheckerXml != null)
            {
                switches.Add(" checkerXml disabled: " + settings.CheckerXml.Disabled);
            }
            if (settings?.CheckerUfa != null)
            {
                switches.Add(" checkerUfa disabled: " + settings.CheckerUfa.Disabled);
            }
            return string.Join(",", switches);
        }
    }
}
