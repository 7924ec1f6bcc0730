using ForcaDeVendas.DominioProblema.Enumeradores;

namespace ForcaDeVendas.DominioProblema.Mobilidade
{
    /// <summary>Why a visited client bought nothing; stored as kind "MotivoNaoVendaCliente".</summary>
    public class MotivoNaoVendaCliente
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public ClienteMbl Cliente { get; set; } = new ClienteMbl();
        public ESituacaoIntegracao SituacaoIntegracao { get; set; }
    }
}
