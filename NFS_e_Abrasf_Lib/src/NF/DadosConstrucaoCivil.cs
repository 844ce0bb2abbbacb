/*
 * Construction work code and Art, written under ConstrucaoCivil when the object is set.
 */
using System;


namespace NFS_e_Abrasf_Lib.NF
{
    public class DadosConstrucaoCivil
    {
        public String CodigoObra { get; set; }

        public String Art { get; set; }
    }
}
