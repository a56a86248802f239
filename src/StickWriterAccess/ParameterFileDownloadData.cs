/*
 * Pairs a parameter file number with its content as a list of byte arrays; the list reference is
 * stored and returned as is, so callers share it.
 */
using System;
using System.Collections.Generic;

namespace Soldevan.StickWriter.StickWriterAccess
{
    class ParameterFileDownloadData
    {
        private UInt32 no;
        private List<byte[]> data;

        public UInt32 PNo
        {
            get
            {
                return no;
            }
            set
            {
                no = value;
            }
        }

        public List<byte[]> Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }
    }
}
