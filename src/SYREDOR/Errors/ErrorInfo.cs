/*
 * Holds one recorded error: when it happened, the exception, the assembly it belongs to, an author
 * and a version string. The constructor sets all five values, and the public setters let them
 * change later. The class is marked serializable so that ErrorLookUp can write it with
 * BinaryFormatter as an item of its list.
 */
using System;
using System.Reflection;

namespace SYREDOR.Errors
{
    [Serializable]
    public class ErrorInfo
    {
        #region [Properties]

        /// <summary>
        /// Дата
        /// </summary>
        public DateTime Date
        {
            get;
            set;
        }

        /// <summary>
        /// Данные об исключении
        /// </summary>
        public Exception ExceptionInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Сборка
        /// </summary>
        public Assembly Assembly
        {
            get;
            set;
        }
        /// <summary>
        /// Автор
        /// </summary>
        public string Author
        {
            get;
            set;
        }
        public string Version
        {
            get;
            set;
        }
        #endregion
        #region [Constructors]
        /// <summary>
        /// No argument is checked, so a null exception, assembly, author or version is stored as
        /// given.
        /// </summary>
        public ErrorInfo(DateTime date, Exception exception, Assembly assembly, string author, string version)
        {
            Date = date;
            ExceptionInfo = exception;
            Assembly = assembly;
            Author = author;
            Version = version;
        }
        #endregion
    }
}
