using System;
using System.Collections.Generic;
using System.Linq;
using ForcaDeVendas.DominioProblema;
using ForcaDeVendas.DominioProblema.Enumeradores;
using ForcaDeVendas.DominioProblema.Mobilidade;
using SabreFramework.DataAccess;

namespace ForcaDeVendas.FachadaPersistencia.Fachadas.Mobilidade
{
    /// <summary>Device orders and the ERP quotes made from them. An order waits for export until its quote exists.</summary>
    public class FachadaMovimentacaoMbl
    {
        private readonly ColecaoDocumentos<MovimentacaoMbl> movimentacoes = new ColecaoDocumentos<MovimentacaoMbl>();
        private readonly ColecaoDocumentos<Orcamento> orcamentos = new ColecaoDocumentos<Orcamento>();

        public long Criar(MovimentacaoMbl movimentacao)
        {
            movimentacao.Codigo = 0;
            return movimentacoes.Salvar(movimentacao);
        }

        public List<MovimentacaoMbl> ObtenhaMovimentacoesPendentesParaExportacao()
        {
            var exportadas = orcamentos.ObterTodos().Select(o => o.CodigoMovimentacao).ToList();
            return movimentacoes.ObterTodos().Where(m => !exportadas.Contains(m.Codigo)).ToList();
        }

        /// <summary>
        /// True when the same device order (same seller and device number) is already stored under
        /// another code, or already has its quote.
        /// </summary>
        public bool VerificarImportacaoAnteriorDoPedido(MovimentacaoMbl movimentacao)
        {
            var iguais = movimentacoes.ObterTodos()
                .Where(m => m.Vendedor.Codigo == movimentacao.Vendedor.Codigo && m.CodigoPedidoAparelho == movimentacao.CodigoPedidoAparelho)
                .Select(m => m.Codigo).ToList();
            return iguais.Any(c => c != movimentacao.Codigo) || orcamentos.ObterTodos().Any(o => iguais.Contains(o.CodigoMovimentacao));
        }

        /// <summary>Stores the order's quote and marks the order exported.</summary>
        public long CriarOrcamentoPorMovimentacao(MovimentacaoMbl movimentacao, bool itemSemEstoque, bool separacaoMercadoria)
        {
            var orcamento = new Orcamento
            {
                CodigoMovimentacao = movimentacao.Codigo,
                DataHora = DateTime.Now,
                Vendedor = movimentacao.Vendedor,
                Cliente = movimentacao.Cliente,
                Observacoes = movimentacao.Observacoes,
                Itens = movimentacao.Itens,
                SemEstoque = itemSemEstoque,
                SeparacaoMercadoria = separacaoMercadoria
            };
            long codigo = orcamentos.Salvar(orcamento);
            movimentacao.SituacaoIntegracao = ESituacaoIntegracao.ExportadoERP;
            movimentacoes.Salvar(movimentacao);
            return codigo;
        }
    }
}
