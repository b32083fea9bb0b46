/*
 * Collects the lines of an extraction log in memory in one lazily created shared instance, then
 * writes them to a text file next to the application when the run ends or is aborted. Writing the
 * file clears the shared instance, so the next access starts a new log with a new start time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public sealed class LogManager
    {
        private static LogManager instance = null;


        /// <summary>
        /// The file name comes from a resource plus ".txt" and the file is overwritten on every
        /// write.
        /// </summary>
        private static string _logFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Properties.Resources.LOG_ULTIMA_ESTRAZIONE + ".txt");


        /// <summary>
        /// Set when the instance is built and used by WriteAll to compute the run's duration.
        /// </summary>
        private DateTime _start = DateTime.Now;
        private List<string> _lines = new List<string>();

        /// <summary>
        /// Counts AddException calls; it numbers each entry and is reported in the summary.
        /// </summary>
        private int _errors;

        public int NoDiabete
        {
            get; internal set;
        }

        private LogManager()
        {
            _lines = new List<string>() { GetHeader(SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Properties.Resources.ESTRAZIONE_AVVIATA + " " + _start.ToString()) };
        }
        public static LogManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LogManager();
                }
                return instance;
            }
        }

        internal void AddException(int idAnagrafica, Exception e)
        {
            // Incremented before formatting, so entries are numbered from 1.
            _errors++;

            // Index {3} is the newline: the ID on one line, the message indented by two tabs, then
            // the stack trace and a blank line.
            _lines.Add(string.Format("{0})\t{1}: {2}{3}\t\t{4}: {5}{3}{6}{3}{3}",
                        _errors,
                        Properties.Resources.ID_ANAGRAFICA,
                        idAnagrafica,
                        Environment.NewLine,
                        Properties.Resources.ECCEZIONE,
                        e.Message,
                        e.StackTrace));

        }

        internal void WriteAll(int totaleAnagrafiche)
        {
            DateTime end = DateTime.Now;
            _lines.Add(GetHeader(Properties.Resources.ESTRAZIONE_TERMINATA + " " + end.ToString()));
            _lines.Add("\t" + Properties.Resources.DURATA_ESTRAZIONE +": " +(end - _start).ToString());

            _lines.Add("\t" + Properties.Resources.TOTALE_ANAGRAFICHE_PROCESSATE + ": " + totaleAnagrafiche);
            _lines.Add("\t" + Properties.Resources.ANAGRAFICHE_NON_PROCESSATE_IN_ERRORE + ": " + _errors);

            _lines.Add(GetHeader(string.Empty));
            Close();
        }

        internal void Close()
        {
            // ASCII encoding turns any non-ASCII character into '?'.
            using (StreamWriter wl = new StreamWriter(_logFilePath, false, Encoding.ASCII))
            {
                foreach (string line in _lines)
                {
                    wl.WriteLine(line);
                }
            }

            instance = null;
        }

        internal void Abort()
        {
            // Abort adds only a cancellation banner, with no duration or totals.
            _lines.Add(GetHeader(Properties.Resources.ESTRAZIONE_ANNULLATA));
            Close();
        }

        public string GetErrors()
        {
            return _errors.ToString();
        }

        private static string GetHeader(string title)
        {
            if (!string.IsNullOrWhiteSpace(title))
            {
                title = " " + title + " ";
            }

            int len = title.Length;
            // Example: "ABC" padded to " ABC " has length 5, so sup = 27 and the banner is 59
            // characters wide. An empty title gives 30 dashes on each side. A title longer than 60
            // makes sup negative, and new string then throws.
            int sup = (60 - len) / 2;

            return Environment.NewLine + new string('-', sup) + title + new string('-', sup) + Environment.NewLine;
        }

    }


}
