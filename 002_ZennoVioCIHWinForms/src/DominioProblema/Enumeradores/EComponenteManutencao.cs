namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>Kind of a maintenance order's stage.</summary>
    public enum EComponenteManutencao
    {
        Manutencao = 0,
        ConsumoProduto = 1
    }
}
