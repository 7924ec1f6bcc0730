namespace ZennoVio.DominioProblema.Interfaces
{
    /// <summary>A record of a simple register: a code and a name.</summary>
    public interface ICadastro
    {
        long Codigo { get; set; }
        string Nome { get; set; }
    }
}
