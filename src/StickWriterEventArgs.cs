/*
 * Event arguments carrying an event number and a file's path and name.
 */
using System;

namespace Soldevan.StickWriter
{
    class StickWriterEventArgs : EventArgs
    {
        public UInt32 eventNo;
        public string filePath;
        public string fileName;
    }
}
