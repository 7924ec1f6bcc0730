using SabreFramework.DataAccess;
using ZennoVio.DominioProblema.Movimentos;

namespace ZennoVio.FachadaPersistencia.Movimentos
{
    /// <summary>Maintenance orders in the store (collection "OrdemManutencao").</summary>
    public class FachadaOrdemManutencao
    {
        private ColecaoDocumentos<OrdemManutencao> Colecao()
        {
            return new ColecaoDocumentos<OrdemManutencao>();
        }

        /// <summary>The order, or null when there is none with the code.</summary>
        public OrdemManutencao ObterPorCodigo(long codigo)
        {
            return Colecao().ObterPorCodigo(codigo);
        }

        public void Salvar(OrdemManutencao ordem)
        {
            Colecao().Salvar(ordem);
        }
    }
}
