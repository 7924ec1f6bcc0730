namespace ForcaDeVendas.DominioProblema.Mobilidade
{
    /// <summary>The product list version a device holds (its section is not imported).</summary>
    public class VersaoProdutos
    {
    }
}
