/*
 * Pins the library's observable behaviour: batch JSON wire names, item priority derived from the
 * format-check type and ignore flag, primary filtering, XML detection, status derived from error
 * texts, export bytes, file version read-back and the exception hierarchy. Two helpers build items
 * and derive a status from error lines, so each test states only inputs and expectations.
 */
using System;
using System.Linq;
using System.Text;
using Jalmevo.Shared.Exceptions;
using Newtonsoft.Json;
using RalleTro.TTC.Verification.BE.Exceptions;
using Xunit;

namespace RalleTro.TTC.Verification.BE.Tests
{
    public class JobTests
    {
        /// <summary>
        /// batchSize 3000000000 exceeds Int32.MaxValue, so BatchSize must hold a 64-bit value. The
        /// batch-level key is batchCheckSettings, and the second document omits isMain and
        /// checkersSettings to exercise their defaults.
        /// </summary>
        private const string BatchJson = @"{
            ""documents"": [
                { ""idDocument"": ""0f8fad5b-d9cb-469f-a165-70867728950e"", ""fileName"": ""report.xml"",
                  ""isMain"": true, ""isAttachment"": false, ""isValidate"": true, ""isCorrection"": true,
                  ""identificationDocInfo"": { ""departmentTypeCode"": 1, ""docCircTypeCode"": 2, ""transactionTypeCode"": 4 },
                  ""sourceOfFileToCheck"": ""upload"", ""documentProviderType"": ""web"",
                  ""checkersSettings"": { ""checkerUfa"": { ""disabled"": true } } },
                { ""idDocument"": ""7c9e6679-7425-40de-944b-e07fc1f90ae7"", ""fileName"": ""scan.pdf"",
                  ""isAttachment"": true, ""identificationDocInfo"": { ""docTypeCode"": 3 } }
            ],
            ""batchCheckSettings"": { ""checkerXml"": { ""disabled"": true }, ""checkerUfa"": { ""disabled"": false } },
            ""additionalBatchInfo"": { ""nameOfInitiator"": ""operator"", ""batchSize"": 3000000000 }
        }";

        /// <summary>
        /// Every item gets the same .xml name so that only the type and ignore flag vary between
        /// cases.
        /// </summary>
        private static VerificationItem Item(string docType, bool ignore = false)
        {
            var parameters = new ItemAdditionalParameters { FormatCheckDocType = docType, IgnoreLoadDocumentToBatch = ignore };
            return new VerificationItem { FileName = "doc.xml", AdditionalParameters = parameters };
        }

        /// <summary>
        /// Starts from a fresh protocol with the default status, and zero errors is a valid input.
        /// </summary>
        private static VerificationStatus StatusOf(params string[] errors)
        {
            var protocol = new VerificationProtocol();
            protocol.Errors.AddRange(errors.Select(e => new ActualVerificationError(e)));
            protocol.BuildProtocolStatusFromErrors();
            return protocol.Status;
        }

        [Fact]
        public void BatchJsonWireFormat()
        {
            var batch = JsonConvert.DeserializeObject<Batch>(BatchJson);

            Assert.Equal(2, batch.Documents.Count);
            var main = batch.Documents[0];
            Assert.Equal(new Guid("0f8fad5b-d9cb-469f-a165-70867728950e"), main.IdDocument);
            Assert.Equal("report.xml", main.FileName);
            Assert.True(main.IsMain && main.IsValidate && main.IsCorrection);
            Assert.False(main.IsAttachment);
            Assert.Equal(1, main.IdentificationDocInfo.DepartmentTypeCode);
            Assert.Equal(2, main.IdentificationDocInfo.DocCircTypeCode);
            Assert.Equal(4, main.IdentificationDocInfo.TransactionTypeCode);
            Assert.Null(main.IdentificationDocInfo.DocTypeCode);
            Assert.Equal("upload", main.SourceOfFileToCheck);
            Assert.Equal("web", main.DocumentProviderType);
            Assert.True(main.CheckersSettings.CheckerUfa.Disabled);
            // A checker absent from the JSON stays null rather than becoming a default object.
            Assert.Null(main.CheckersSettings.CheckerXml);

            var attachment = batch.Documents[1];
            Assert.True(attachment.IsAttachment);
            Assert.False(attachment.IsMain);
            Assert.Equal(3, attachment.IdentificationDocInfo.DocTypeCode);
            Assert.Null(attachment.CheckersSettings);

            Assert.True(batch.BatchCheckerSettings.CheckerXml.Disabled);
            Assert.False(batch.BatchCheckerSettings.CheckerUfa.Disabled);
            Assert.Equal("operator", batch.AdditionalBatchInfo.NameOfInitiator);
            Assert.Equal(3000000000L, batch.AdditionalBatchInfo.BatchSize);

            // Serialization must emit the same wire names, and a deserialize–serialize round trip
            // must reproduce identical JSON.
            var json = JsonConvert.SerializeObject(batch);
            Assert.Contains(@"""batchCheckSettings"":{""checkerXml"":{""disabled"":true}", json);
            Assert.Contains(@"""isValidate"":true", json);
            Assert.Contains(@"""batchSize"":3000000000", json);
            Assert.Equal(json, JsonConvert.SerializeObject(JsonConvert.DeserializeObject<Batch>(json)));
        }

        [Fact]
        public void ItemBatchPriority()
        {
            // A default item without parameters is Primary, and the ignore flag wins over type
            // "3". Types "3" and "10" are Secondary, while "03" and a blank string are Primary, so
            // "03" is not treated like "3".
            Assert.Equal(VerificationItemBatchPriority.Primary, new VerificationItem().Priority);
            Assert.Equal(VerificationItemBatchPriority.Ignore, Item("3", ignore: true).Priority);
            Assert.Equal(VerificationItemBatchPriority.Secondary, Item("3").Priority);
            Assert.Equal(VerificationItemBatchPriority.Secondary, Item("10").Priority);
            Assert.Equal(VerificationItemBatchPriority.Primary, Item("03").Priority);
            Assert.Equal(VerificationItemBatchPriority.Primary, Item(" ").Priority);
        }

        [Fact]
        public void GetPrimaryKeepsPrimaryItemsInOrder()
        {
            var first = Item("1");
            var last = new VerificationItem();
            // The "3" item is Secondary and the ignored one is Ignore, which leaves only first and
            // last as primary.
            var items = new VerificationItems { first, Item("3"), Item("1", ignore: true), last };
            items.AdditionalParameters = new BatchAdditionalParameters { IsCorrection = true };

            var primary = items.GetPrimary();

            // Order is kept, the batch parameters are shared by reference and the source list
            // still holds all four items.
            Assert.Equal(new[] { first, last }, primary);
            Assert.Same(items.AdditionalParameters, primary.AdditionalParameters);
            Assert.Equal(4, items.Count);
        }

        [Fact]
        public void IsXmlFormat()
        {
            // The extension check ignores case and looks only at the final extension.
            Assert.True(new VerificationItem { FileName = "REPORT.XML" }.isXmlFormat());
            Assert.False(new VerificationItem { FileName = "report.xml.zip" }.isXmlFormat());
        }

        [Fact]
        public void BuildProtocolStatusFromErrors()
        {
            // No errors gives OK, and the two lines of the second call give Warnings. The third
            // call adds a line containing "отчетность содержит следующие ошибки" to warning lines
            // and expects Fail.
            Assert.Equal(VerificationStatus.VerificationOK, StatusOf());
            Assert.Equal(VerificationStatus.VerificationWarnings,
                StatusOf("Документ содержит следующие некритичные ошибки", "Ошибка в адресе: улица"));
            Assert.Equal(VerificationStatus.VerificationFail,
                StatusOf("ПРЕДУПРЕЖДЕНИЕ: дата", "отчетность содержит следующие ошибки", "ПРЕДУПРЕЖДЕНИЕ"));

            // A status set beforehand survives an error line that matches none of the texts above,
            // so building is not expected to reset it to OK.
            foreach (var status in new[] { VerificationStatus.VerificationFail, VerificationStatus.VerificationWarnings })
            {
                var protocol = new VerificationProtocol { Status = status };
                protocol.Errors.Add(new ActualVerificationError("всё в порядке"));
                protocol.BuildProtocolStatusFromErrors();
                Assert.Equal(status, protocol.Status);
            }
        }

        [Fact]
        public void ExportWritesCodePage1251Lines()
        {
            var protocol = new VerificationProtocol();
            // A protocol without errors exports zero bytes.
            Assert.Empty(protocol.Export());

            protocol.Errors.Add(new ActualVerificationError("Да"));
            protocol.Errors.Add(new ActualVerificationError("ок"));
            // The newline bytes come from Environment.NewLine, so the expectation holds on both
            // CRLF and LF platforms. Each error is followed by one newline, the last included.
            var newLine = Encoding.ASCII.GetBytes(Environment.NewLine);

            var expected = new byte[] { 0xC4, 0xE0 }.Concat(newLine).Concat(new byte[] { 0xEE, 0xEA }).Concat(newLine);
            Assert.Equal(expected, protocol.Export());
        }

        [Fact]
        public void FileVersionReadsBack()
        {
            // Setting "7.01" reads back as "7.00", while "6.5" comes back unchanged.
            Assert.Equal("7.00", new VerificationProtocol { FileVersion = "7.01" }.FileVersion);
            Assert.Equal("6.5", new VerificationProtocol { FileVersion = "6.5" }.FileVersion);
        }

        [Fact]
        public void VerificationExceptionsOverTtcException()
        {
            var inner = new InvalidOperationException("module");
            // The init exception is caught through its VerificationException base and keeps its
            // inner exception.
            Action init = () => { throw new VerificationModuleInitException("init", inner); };
            var caught = Assert.ThrowsAny<VerificationException>(init);
            Assert.IsType<VerificationModuleInitException>(caught);
            Assert.Same(inner, caught.InnerException);

            // The management exception must pass the inner catch of VerificationException and
            // reach the outer TtcException catch. It is therefore expected to derive from
            // TtcException but not from VerificationException; otherwise management stays null and
            // IsType fails.
            TtcException management = null;
            try
            {
                try
                {
                    throw new VerificationModuleManagementException("manage", inner);
                }
                catch (VerificationException)
                {
                }
            }
            catch (TtcException e)
            {
                management = e;
            }
            Assert.IsType<VerificationModuleManagementException>(management);
        }
    }
}
