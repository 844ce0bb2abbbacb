/*
 * Intermediary data: a RazaoSocial plus the CpfCnpj and InscricaoMunicipal inherited from
 * Identificacao.
 */
using System;

namespace NFS_e_Abrasf_Lib.NF
{
    public class DadosIntermediario : Identificacao
    {
        public String RazaoSocial { get; set; }
    }
}
