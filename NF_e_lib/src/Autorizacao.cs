/*
 * Holds a protocol string and its DateTime as a serializable record.
 */
using System;

namespace NF_e_lib
{
    [Serializable]
    public class Autorizacao
    {
        public string Protocolo { get; set; }
        public DateTime Data { get; set; }
    }
}
