using System.Linq;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.FachadaPersistencia.Movimentos;

namespace ZennoVio.Controladores.Movimentos
{
    public class ControladorOrdemManutencao
    {
        private readonly FachadaOrdemManutencao fachada = new FachadaOrdemManutencao();

        /// <summary>The order; an empty order (code 0, no stages) when there is none with the code.</summary>
        public OrdemManutencao ObterOMPorCodigo(long codigo)
        {
            return fachada.ObterPorCodigo(codigo) ?? new OrdemManutencao();
        }

        /// <summary>The order's first stage not yet concluded, or null when all are.</summary>
        public EtapaManutencao ObterEtapaAtual(OrdemManutencao ordem)
        {
            return ordem.Etapas.FirstOrDefault(e => e.Status != EStatus.Concluido);
        }

        /// <summary>
        /// Progress of the order at its current stage. When every stage is concluded the progress
        /// names no stage and reports Concluido.
        /// </summary>
        public ProgressoManutencao IdentificarProcessoAtual(OrdemManutencao ordem)
        {
            ProgressoManutencao progresso = new ProgressoManutencao();
            progresso.CodigoOrdemManutencao = ordem.Codigo;

            EtapaManutencao etapa = ObterEtapaAtual(ordem);
            if (etapa == null)
            {
                progresso.StatusProgresso = EStatus.Concluido;
                return progresso;
            }

            progresso.CodigoComponente = etapa.Codigo;
            progresso.EComponente = etapa.EComponente;
            progresso.StatusProgresso = etapa.Status;
            if (etapa.EComponente == EComponenteManutencao.ConsumoProduto && etapa.Produto != null)
                progresso.Produto = etapa.Produto;
            return progresso;
        }

        public ETipoApontamento ObterEnumeradorApontamento(EComponenteManutencao eComponente)
        {
            switch (eComponente)
            {
                case EComponenteManutencao.ConsumoProduto:
                    return ETipoApontamento.ApontamentoProdutoConsumo;
                default:
                    return ETipoApontamento.ApontamentoManutencao;
            }
        }
    }
}
