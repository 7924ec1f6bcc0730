/*
 * Reads and stores production orders and their postings through ColecaoDocumentos. Salvar gives
 * every component of an order a movement code that is unique across all orders. It first collects
 * the codes in use in the stored orders and in the order being saved. It then gives each zero code
 * the next number after the highest one, walking the components in Visitar's fixed order. Postings
 * are read by order or by number, and saved as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SabreFramework.DataAccess;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.DominioProblema.Movimentos;

namespace ZennoVio.FachadaPersistencia.Movimentos
{
    /// <summary>Production orders ("OrdemProducao.json") and their postings ("ApontamentoProducao.json").</summary>
    public class FachadaOrdemProducao
    {
        public OrdemProducao Obter(long codigo)
        {
            return new ColecaoDocumentos<OrdemProducao>().ObterPorCodigo(codigo);
        }

        public List<OrdemProducao> ObterTodas()
        {
            return new ColecaoDocumentos<OrdemProducao>().ObterTodos();
        }

        /// <summary>
        /// Stores the order; its work centres, stations, machines, items, labour and similar products
        /// without a movement code get the next free one (unique across all orders). A new order
        /// first drops the codes its plan brought from the engineering.
        /// </summary>
        public long Salvar(OrdemProducao ordem, bool nova)
        {
            var colecao = new ColecaoDocumentos<OrdemProducao>();
            if (nova)
            {
                // Zeroing the order code and every movement code lets the numbering below give
                // fresh codes, so codes copied into a new order never repeat another order's.
                ordem.Codigo = 0;
                Visitar(ordem, c => 0);
            }
            var usados = new List<long>();
            // The stored copy of this order is left out and the in-memory one is added, so its
            // current codes count and its old ones don't. The identity function only records each
            // code.
            foreach (OrdemProducao outra in colecao.ObterTodos().Where(o => o.Codigo != ordem.Codigo).Concat(new[] { ordem }))
                Visitar(outra, c => { usados.Add(c); return c; });
            // With codes 4, 9 and 0 in use the highest is 9, so numbering starts at 10. With no
            // codes at all it starts at 1. Zeros in the list cannot raise the maximum.
            long proximo = usados.DefaultIfEmpty(0).Max() + 1;
            // Post-increment: the first zero code gets 10, proximo becomes 11, and the next zero
            // gets 11. Codes already set are kept.
            Visitar(ordem, c => c > 0 ? c : proximo++);
            return colecao.Salvar(ordem);
        }

        /// <summary>Replaces each movement code of the order by what <paramref name="codigo"/> gives for it.</summary>
        private static void Visitar(OrdemProducao ordem, Func<long, long> codigo)
        {
            // The walk order sets which component gets which new number: each centre, then its
            // stations, machines, materials, intermediates, scrap and labour, and the similar
            // products last. The order's Plano must be set.
            foreach (ICentroTrabalho ct in ordem.Plano.CentrosTrabalho)
            {
                ct.CodigoNoMovimento = codigo(ct.CodigoNoMovimento);
                foreach (IEstacaoTrabalho estacao in ct.EstacoesTrabalho)
                    estacao.CodigoNoMovimento = codigo(estacao.CodigoNoMovimento);
                foreach (IMaquina maquina in ct.Maquinas)
                    maquina.CodigoNoMovimento = codigo(maquina.CodigoNoMovimento);
                foreach (IMateriaPrima mp in ct.MateriasPrimas)
                    mp.CodigoMPMov = codigo(mp.CodigoMPMov);
                foreach (IProdutoAcabado pi in ct.ProdutosIntermediarios)
                    pi.CodigoNoMovimento = codigo(pi.CodigoNoMovimento);
                foreach (IRefugo refugo in ct.Refugos)
                    refugo.CodigoNoMovimento = codigo(refugo.CodigoNoMovimento);
                foreach (IMaoDeObra mo in ct.MaoDeObras)
                    mo.Codigo = codigo(mo.Codigo);
            }
            foreach (ProdutoAcabado similar in ordem.ProdutoSimilar)
                similar.CodigoNoMovimento = codigo(similar.CodigoNoMovimento);
        }

        public List<ApontamentoProducao> ObterApontamentos(long codigoOrdem)
        {
            // Reads the whole collection and filters it in memory. The result is in code order and
            // is empty when the order has no postings.
            return new ColecaoDocumentos<ApontamentoProducao>().ObterTodos().Where(a => a.CodigoOrdemProducao == codigoOrdem).OrderBy(a => a.Codigo).ToList();
        }

        public ApontamentoProducao ObterApontamentoPorNumero(string numero, string codigoEmpresa)
        {
            // Searches the named collection for the given company. The result is null when no
            // posting has that number.
            return new ColecaoDocumentos<ApontamentoProducao>("ApontamentoProducao", codigoEmpresa).ObterTodos().FirstOrDefault(a => a.Numero == numero);
        }

        public long SalvarApontamento(ApontamentoProducao apontamento)
        {
            // Stored as given: postings get no movement-code numbering.
            return new ColecaoDocumentos<ApontamentoProducao>().Salvar(apontamento);
        }
    }
}
