using ForcaDeVendas.DominioProblema.Enumeradores;

namespace ForcaDeVendas.DominioProblema.Mobilidade
{
    /// <summary>A client as the devices send it; stored as kind "ClienteMbl", its code is the back-office code.</summary>
    public class ClienteMbl
    {
        public long Codigo { get; set; }
        /// <summary>The back-office code, filled on the client that an order carries.</summary>
        public long IdRetaguarda { get; set; }
        public int TipoFrete { get; set; }
        public Pessoa Pessoa { get; set; } = new Pessoa();
        public string Observacao { get; set; }
        public ESituacaoIntegracao SituacaoIntegracao { get; set; }
    }

    public class Pessoa
    {
        public string CpfCnpj { get; set; }
        public string Nome { get; set; }
        public string RazaoSocial { get; set; }
        public string OrgaoEmissor { get; set; }
        public string NumeroRegistro { get; set; }
        public string InscricaoEstadual { get; set; }
    }
}
