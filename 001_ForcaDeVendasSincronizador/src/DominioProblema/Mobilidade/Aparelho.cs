namespace ForcaDeVendas.DominioProblema.Mobilidade
{
    /// <summary>A registered sales device; stored as kind "Aparelho", linked to a seller.</summary>
    public class Aparelho
    {
        public long Codigo { get; set; }
        public string ChaveAutenticacao { get; set; }
        public string Modelo { get; set; }
        public string Descricao { get; set; }
        public long CodigoVendedor { get; set; }
    }
}
