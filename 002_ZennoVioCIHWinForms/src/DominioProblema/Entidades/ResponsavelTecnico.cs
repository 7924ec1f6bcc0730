using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.DominioProblema.Entidades
{
    public class ResponsavelTecnico : ICadastro
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        /// <summary>Professional registration (council and number).</summary>
        public string Registro { get; set; }
        /// <summary>The signature block printed on documents.</summary>
        public string Assinatura { get; set; }
    }
}
