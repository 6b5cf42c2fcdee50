/*
 * Records the second command-line argument as a thrown exception in the error list stored at the
 * path given first, then reopens that file and prints each stored error. It loads the existing
 * list or starts an empty one, appends an ErrorInfo, and saves. It prints from the reopened file
 * rather than from memory. Exit codes are 2 for wrong arguments, 1 when saving fails and 0 on
 * success.
 */
using System;
using System.Reflection;
using SYREDOR.Errors;

namespace SYREDOR.Errors.Example
{
    public static class Program
    {
        /// <summary>
        /// Записать сообщение <c>args[1]</c> как ошибку в файл <c>args[0]</c> и вывести все ошибки файла
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("usage: SYREDOR.Errors.Example <file> <message>");
                return 2;
            }

            string path = args[0];
            // When Open answers null, as the tests show for a missing or unreadable file, the
            // program starts from a new empty list.
            ErrorLookUp lookUp = ErrorLookUp.Open(path) ?? new ErrorLookUp();
            Assembly assembly = Assembly.GetExecutingAssembly();
            try
            {
                // Throwing and catching gives the recorded exception a stack trace.
                throw new Exception(args[1]);
            }
            catch (Exception exception)
            {
                lookUp.Errors.Add(new ErrorInfo(DateTime.Now, exception, assembly, Environment.UserName,
                    assembly.GetName().Version.ToString()));
            }

            if (!lookUp.Save(path))
            {
                Console.WriteLine($"not saved: {path}");
                return 1;
            }
            Console.WriteLine($"saved: {path}");

            foreach (ErrorInfo error in ErrorLookUp.Open(path).Errors)
            {
                Console.WriteLine($"{error.Date:yyyy-MM-dd HH:mm:ss}  {error.Author}  {error.Version}  {error.Assembly.GetName().Name}  "
                    + $"{error.ExceptionInfo.GetType().FullName}: {error.ExceptionInfo.Message}");
            }
            return 0;
        }
    }
}
