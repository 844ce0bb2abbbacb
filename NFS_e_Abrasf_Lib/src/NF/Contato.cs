/*
 * Phone and email that NFSeSerializer writes into a Contato element.
 */
using System;

namespace NFS_e_Abrasf_Lib.NF
{
    public class Contato
    {
        public String Telefone { get; set; }

        public String Email { get; set; }
    }
}
