using System;
using System.Collections.Generic;
using System.Linq;
using SabreFramework.DataAccess;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.FachadaPersistencia.Cadastros
{
    /// <summary>
    /// The engineerings in the store ("EngenhariaProduto.json"), each one record with its plan and
    /// items. Every stored item (centre, station, machine, raw material, intermediate, scrap,
    /// labour, similar product) gets a movement code, unique in the store, so it can be found and
    /// deleted on its own.
    /// </summary>
    public class FachadaEngenhariaProduto
    {
        public EngenhariaProduto Consultar(long codigo)
        {
            return new ColecaoDocumentos<EngenhariaProduto>().ObterPorCodigo(codigo);
        }

        /// <summary>Gives movement codes to the new items, works out the item costs and stores the record (code 0: a new one); returns its code.</summary>
        public long Salvar(EngenhariaProduto engenharia)
        {
            ColecaoDocumentos<EngenhariaProduto> colecao = new ColecaoDocumentos<EngenhariaProduto>();
            long proximo = colecao.ObterTodos().SelectMany(CodigosMovimento).DefaultIfEmpty(0).Max();
            proximo = Math.Max(proximo, CodigosMovimento(engenharia).DefaultIfEmpty(0).Max());
            // Every item of an engineering being inserted is new, whatever codes it was copied with.
            bool nova = engenharia.Codigo == 0;
            Func<long, long> codigo = atual => atual > 0 && !nova ? atual : ++proximo;

            foreach (ICentroTrabalho ct in engenharia.Plano.CentrosTrabalho)
            {
                ct.CodigoNoMovimento = codigo(ct.CodigoNoMovimento);
                foreach (IEstacaoTrabalho et in ct.EstacoesTrabalho)
                    et.CodigoNoMovimento = codigo(et.CodigoNoMovimento);
                foreach (IMaquina m in ct.Maquinas)
                    m.CodigoNoMovimento = codigo(m.CodigoNoMovimento);
                foreach (IMateriaPrima mp in ct.MateriasPrimas)
                {
                    mp.CodigoMPMov = codigo(mp.CodigoMPMov);
                    mp.CustoTotal = mp.Quantidade * mp.CustoUnitario;
                }
                foreach (IProdutoAcabado pi in ct.ProdutosIntermediarios)
                {
                    pi.CodigoNoMovimento = codigo(pi.CodigoNoMovimento);
                    pi.CustoTotal = pi.Quantidade * (pi.UtilizarCustoMedio ? pi.CustoMedioUnitario : pi.CustoUnitario);
                }
                foreach (IRefugo r in ct.Refugos)
                {
                    r.CodigoNoMovimento = codigo(r.CodigoNoMovimento);
                    r.CustoTotal = r.Quantidade * r.CustoUnitario;
                }
                foreach (IMaoDeObra mo in ct.MaoDeObras)
                {
                    mo.Codigo = codigo(mo.Codigo);
                    // Labour added before its component was stored points at it again.
                    mo.CodigoCompMov = mo.TipoComponente == ETipoComponente.CENTRO_TRABALHO ? ct.CodigoNoMovimento
                        : mo.TipoComponente == ETipoComponente.ESTACAO_TRABALHO ? ct.EstacoesTrabalho.Where(x => x.Codigo == mo.CodigoComponente).Select(x => x.CodigoNoMovimento).FirstOrDefault()
                        : ct.Maquinas.Where(x => x.Codigo == mo.CodigoComponente).Select(x => x.CodigoNoMovimento).FirstOrDefault();
                }
            }
            foreach (ProdutoAcabado ps in engenharia.ProdutoSimilares)
                ps.CodigoNoMovimento = codigo(ps.CodigoNoMovimento);

            return colecao.Salvar(engenharia);
        }

        public bool Excluir(long codigo)
        {
            return new ColecaoDocumentos<EngenhariaProduto>().Excluir(codigo);
        }

        /// <summary>Removes, from the stored engineering that holds it, the item the function removes; false when none held it.</summary>
        public bool ExcluirItem(Func<EngenhariaProduto, bool> remover)
        {
            ColecaoDocumentos<EngenhariaProduto> colecao = new ColecaoDocumentos<EngenhariaProduto>();
            foreach (EngenhariaProduto engenharia in colecao.ObterTodos())
            {
                if (remover(engenharia))
                {
                    colecao.Salvar(engenharia);
                    return true;
                }
            }
            return false;
        }

        private static IEnumerable<long> CodigosMovimento(EngenhariaProduto engenharia)
        {
            foreach (ICentroTrabalho ct in engenharia.Plano.CentrosTrabalho)
            {
                yield return ct.CodigoNoMovimento;
                foreach (long c in ct.EstacoesTrabalho.Select(x => x.CodigoNoMovimento)
                    .Concat(ct.Maquinas.Select(x => x.CodigoNoMovimento))
                    .Concat(ct.MateriasPrimas.Select(x => x.CodigoMPMov))
                    .Concat(ct.ProdutosIntermediarios.Select(x => x.CodigoNoMovimento))
                    .Concat(ct.Refugos.Select(x => x.CodigoNoMovimento))
                    .Concat(ct.MaoDeObras.Select(x => x.Codigo)))
                    yield return c;
            }
            foreach (ProdutoAcabado ps in engenharia.ProdutoSimilares)
                yield return ps.CodigoNoMovimento;
        }
    }

    /// <summary>The master records no screen of this program writes: products, raw materials, scrap, plans, operators.</summary>
    public class FachadaCadastrosIndustria
    {
        public T Consultar<T>(long codigo) where T : class
        {
            return new ColecaoDocumentos<T>().ObterPorCodigo(codigo);
        }

        /// <summary>The record whose code (text, as the ERP's product codes) is the one given; null when there is none.</summary>
        public T Consultar<T>(string codigo) where T : class
        {
            long numero;
            return long.TryParse(codigo, out numero) ? Consultar<T>(numero) : null;
        }
    }
}
