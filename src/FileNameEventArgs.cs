using System;

namespace BigBoy
{
    /// <summary>
    /// Carries the file or folder chosen for an export, the kind of export and the CSV separator.
    /// </summary>
    public class FileNameEventArgs : EventArgs
    {
        public string Filename { get; private set; }
        public ExportType ExportType { get; private set; }
        public char Commas { get; private set; }

        public FileNameEventArgs(string filename, ExportType exportType, char commas)
        {
            Filename = filename;
            ExportType = exportType;
            Commas = commas;
        }
    }
}
