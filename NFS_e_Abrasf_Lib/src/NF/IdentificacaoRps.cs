/*
 * Number, series and type that identify an RPS; the same type also describes the replaced RPS.
 */
namespace NFS_e_Abrasf_Lib.NF
{
    public class IdentificacaoRPS
    {
        public int Numero { get; set; }

        public string Serie { get; set; }

        public byte Tipo { get; set; }
    }
}
