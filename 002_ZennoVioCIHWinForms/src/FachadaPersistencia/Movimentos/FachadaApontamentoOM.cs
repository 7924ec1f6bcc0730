using System.Collections.Generic;
using System.Linq;
using SabreFramework.DataAccess;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;

namespace ZennoVio.FachadaPersistencia.Movimentos
{
    /// <summary>Maintenance-order postings in the store (collection "ApontamentoOM").</summary>
    public class FachadaApontamentoOM
    {
        private readonly FachadaOrdemManutencao fachadaOrdem = new FachadaOrdemManutencao();

        private ColecaoDocumentos<ApontamentoOM> Colecao()
        {
            return new ColecaoDocumentos<ApontamentoOM>();
        }

        /// <summary>The order's postings in the order they were made.</summary>
        public List<ApontamentoOM> ObterPorOrdem(long codigoOM)
        {
            return Colecao().ObterTodos().Where(a => a.OrdemProducao == codigoOM).OrderBy(a => a.Codigo).ToList();
        }

        /// <summary>
        /// Stores the posting and gives the stage it is for the posted status: a consumption names
        /// its stage, a maintenance posting is for the order's current stage. Returns the posting's code.
        /// </summary>
        public long Salvar(ApontamentoOM apontamento, OrdemManutencao ordem, EtapaManutencao etapa)
        {
            long codigo = Colecao().Salvar(apontamento);

            if (etapa != null)
            {
                etapa.Status = apontamento.TipoApontamento == ETipoApontamento.ApontamentoProdutoConsumo
                    ? apontamento.ApontamentoProdutoConsumo.Status
                    : apontamento.ApontamentoManutencao.Status;
                fachadaOrdem.Salvar(ordem);
            }
            return codigo;
        }
    }
}
