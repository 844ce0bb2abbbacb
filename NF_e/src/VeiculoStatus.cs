namespace NF_e
{
    /// <summary>
    /// Situação de uma peça do veículo no desmanche, como gravada no servidor (coluna Status).
    /// </summary>
    public enum VeiculoStatus
    {
        NaoDesmontado = 0,
        Desmontado = 1,
        AguardandoDesmonte = 2,
        Sucata = 3,
        naoExiste = 4
    }
}
