/*
 * Checks product engineering changes and hands them to FachadaEngenhariaProduto. Salvar needs a
 * registered finished product and a plan with work centres before it stores anything. Each
 * Excluir*Eng method builds a predicate that removes one kind of item, matched by movement code,
 * from an engineering. ExcluirItem passes that predicate to the facade, or skips the store for
 * items never saved. Every operation answers with a Retorno holding a success flag and a message.
 */
using System.Linq;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.FachadaPersistencia.Cadastros;

namespace ZennoVio.Controladores.Cadastros
{
    public class ControladorCadEngenhariaProduto
    {
        private readonly FachadaEngenhariaProduto fachada = new FachadaEngenhariaProduto();

        /// <summary>The stored engineering, or a blank one (Codigo 0) when there is none.</summary>
        public EngenhariaProduto ObterEngenhariaPorCodigo(long codigo)
        {
            return fachada.Consultar(codigo) ?? new EngenhariaProduto();
        }

        /// <summary>Inserts (the record gets a new code) or changes an engineering; CodigoRegistro is its code.</summary>
        public Retorno Salvar(EngenhariaProduto engenharia, ETipoCRUD tipoCrud)
        {
            // A null answer means the finished product code is not registered, so nothing is
            // stored.
            if (new ControladorCadProdutoAcabado().ObterProdutoAcabado(engenharia.ProdutoAcabado.Codigo) == null)
                return new Retorno(false, "Produto acabado não encontrado!");
            // Plano.Codigo 0 means no plan was chosen. A chosen plan without work centres is
            // refused too.
            if (engenharia.Plano.Codigo == 0 || engenharia.Plano.CentrosTrabalho.Count == 0)
                return new Retorno(false, "Um plano de produção com centros de trabalho deve ser informado!");
            // Any code the object carries is cleared on insert. The code the facade returns
            // becomes CodigoRegistro.
            if (tipoCrud == ETipoCRUD.Insert)
                engenharia.Codigo = 0;

            Retorno retorno = new Retorno(true, tipoCrud == ETipoCRUD.Insert ? "Engenharia de produto cadastrada com sucesso!" : "Engenharia de produto alterada com sucesso!");
            retorno.CodigoRegistro = fachada.Salvar(engenharia);
            return retorno;
        }

        public Retorno Excluir(EngenhariaProduto engenharia)
        {
            // Code 0 means never stored. Otherwise a false answer from the facade means no
            // engineering has that code.
            if (engenharia.Codigo == 0 || !fachada.Excluir(engenharia.Codigo))
                return new Retorno(false, "Engenharia de produto não encontrada!");
            return new Retorno(true, "Engenharia de produto excluída com sucesso!");
        }

        public Retorno ExcluirMPEng(IMateriaPrima mp)
        {
            // Any stops at the first work centre whose list lost an entry, so raw materials with
            // the same movement code in later centres are left in place.
            return ExcluirItem(e => e.Plano.CentrosTrabalho.Any(ct => ct.MateriasPrimas.RemoveAll(x => x.CodigoMPMov == mp.CodigoMPMov) > 0), mp.CodigoMPMov, "Matéria-prima");
        }

        public Retorno ExcluirPIEng(IProdutoAcabado pi)
        {
            return ExcluirItem(e => e.Plano.CentrosTrabalho.Any(ct => ct.ProdutosIntermediarios.RemoveAll(x => x.CodigoNoMovimento == pi.CodigoNoMovimento) > 0), pi.CodigoNoMovimento, "Produto intermediário");
        }

        public Retorno ExcluirPSEng(ProdutoAcabado ps)
        {
            // Similar products belong to the engineering itself, not to a work centre.
            return ExcluirItem(e => e.ProdutoSimilares.RemoveAll(x => x.CodigoNoMovimento == ps.CodigoNoMovimento) > 0, ps.CodigoNoMovimento, "Produto similar");
        }

        public Retorno ExcluirRefugoEng(IRefugo refugo)
        {
            return ExcluirItem(e => e.Plano.CentrosTrabalho.Any(ct => ct.Refugos.RemoveAll(x => x.CodigoNoMovimento == refugo.CodigoNoMovimento) > 0), refugo.CodigoNoMovimento, "Refugo");
        }

        public Retorno ExcluirMaoDeObraEng(IMaoDeObra mo)
        {
            // Labour is matched by Codigo rather than by a movement code, so a labour entry with
            // Codigo 0 is reported as deleted without touching the store.
            return ExcluirItem(e => e.Plano.CentrosTrabalho.Any(ct => ct.MaoDeObras.RemoveAll(x => x.Codigo == mo.Codigo) > 0), mo.Codigo, "Mão de obra");
        }

        /// <summary>An item never stored (movement code 0) has nothing to delete in the store.</summary>
        private Retorno ExcluirItem(System.Func<EngenhariaProduto, bool> remover, long codigoMovimento, string item)
        {
            // The predicate runs only for a non-zero code. E.g. an intermediate added on screen
            // but never saved (CodigoNoMovimento 0) returns success at once.
            if (codigoMovimento == 0 || fachada.ExcluirItem(remover))
                return new Retorno(true, item + " excluído(a) com sucesso!");
            return new Retorno(false, item + " não encontrado(a) na engenharia gravada!");
        }
    }
}
