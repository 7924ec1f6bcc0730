using System.Collections.Generic;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.FachadaPersistencia.Cadastros;
using ZennoVio.FachadaPersistencia.Movimentos;

namespace ZennoVio.Controladores.Movimentos
{
    public class ControladorApontamentoOM
    {
        private readonly FachadaApontamentoOM fachada = new FachadaApontamentoOM();

        /// <summary>The order's postings in the order they were made.</summary>
        public List<ApontamentoOM> ObterListaApontamentos(long codigoOM)
        {
            return fachada.ObterPorOrdem(codigoOM);
        }

        /// <summary>
        /// Stores the posting and gives its stage the posted status. A consumption is for the stage
        /// it names (CodigoVinculoConsumo), anything else for the order's current stage.
        /// </summary>
        public Retorno Salvar(ApontamentoOM apontamento, ETipoCRUD eTipoCRUD)
        {
            ControladorOrdemManutencao controladorOM = new ControladorOrdemManutencao();
            OrdemManutencao ordem = controladorOM.ObterOMPorCodigo(apontamento.OrdemProducao);

            EtapaManutencao etapa = null;
            if (apontamento.TipoApontamento == ETipoApontamento.ApontamentoProdutoConsumo)
                etapa = ordem.Etapas.Find(e => e.Codigo == apontamento.ApontamentoProdutoConsumo.CodigoVinculoConsumo);
            if (etapa == null)
                etapa = controladorOM.ObterEtapaAtual(ordem);

            if (eTipoCRUD == ETipoCRUD.Inserir)
                apontamento.Codigo = 0;

            Retorno retorno = new Retorno(true, "Apontamento salvo com sucesso!");
            retorno.CodigoRegistro = fachada.Salvar(apontamento, ordem, etapa);
            return retorno;
        }

        /// <summary>The product with its units; an empty product (no units) when there is none.</summary>
        public ProdutoERP ObterProdutoERPPorCodigo(string codigo)
        {
            return new FachadaProdutoERP().ObterProdutoERPPorCodigo(codigo);
        }
    }
}
