/*
 * Checks ErrorLookUp's file round trip with xUnit. Two saved ErrorInfo entries must reopen in
 * order with matching fields. Open must answer null for a missing path, for plain text and for a
 * binary-serialized object of another type. Save must answer false when the target folder is
 * absent.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace SYREDOR.Errors.Tests
{
    public class ErrorLookUpTests
    {
        /// <summary>
        /// This serializable type is unrelated to ErrorLookUp, and its OnDeserialized hook sets the
        /// static Built flag, so a test can tell whether Open ever finished building one.
        /// </summary>
        [Serializable]
        public class ForeignRecord
        {
            public static bool Built;

            [OnDeserialized]
            private void OnDeserialized(StreamingContext context) => Built = true;
        }

        /// <summary>
        /// A GUID in "N" format, 32 hex digits without hyphens, gives each test its own file name.
        /// </summary>
        private static string TempPath() => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bin");

        [Fact]
        public void SaveAndOpenKeepEveryError()
        {
            var first = new ErrorInfo(new DateTime(2019, 5, 1, 10, 30, 0), new IOException("disk is full"),
                typeof(ErrorInfo).Assembly, "anna", "1.0.0.0");
            var second = new ErrorInfo(new DateTime(2019, 5, 2), new InvalidOperationException("no access"),
                typeof(ErrorLookUpTests).Assembly, "boris", "2.1");
            var lookUp = new ErrorLookUp();
            lookUp.Errors.Add(first);
            lookUp.Errors.Add(second);
            string path = TempPath();
            try
            {
                Assert.True(lookUp.Save(path));
                ErrorLookUp opened = ErrorLookUp.Open(path);

                Assert.NotNull(opened);
                Assert.Equal(2, opened.Errors.Count);
                for (int i = 0; i < 2; i++)
                {
                    // Reopened exceptions and assemblies are new objects, so they are compared by
                    // type, message and full name rather than by reference.
                    ErrorInfo expected = lookUp.Errors[i], actual = opened.Errors[i];
                    Assert.Equal(expected.Date, actual.Date);
                    Assert.IsType(expected.ExceptionInfo.GetType(), actual.ExceptionInfo);
                    Assert.Equal(expected.ExceptionInfo.Message, actual.ExceptionInfo.Message);
                    Assert.Equal(expected.Assembly.FullName, actual.Assembly.FullName);
                    Assert.Equal(expected.Author, actual.Author);
                    Assert.Equal(expected.Version, actual.Version);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void OpenAnswersNullForMissingOrForeignFile()
        {
            string path = TempPath();
            // Nothing exists at this path yet.
            Assert.Null(ErrorLookUp.Open(path));

            // The file exists but holds no saved list, and Open must still answer null.
            File.WriteAllText(path, "not a saved list");
            try
            {
                Assert.Null(ErrorLookUp.Open(path));

                using (var stream = File.Create(path))
                {
                    new BinaryFormatter().Serialize(stream, new ForeignRecord());
                }
                Assert.Null(ErrorLookUp.Open(path));
                // Built staying false shows Open rejected the foreign object without completing
                // its deserialization.
                Assert.False(ForeignRecord.Built);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SaveAnswersFalseWhenFolderIsMissing()
        {
            // The GUID-named folder is never created, so the write cannot succeed.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "errors.bin");

            Assert.False(new ErrorLookUp().Save(path));
        }
    }
}
