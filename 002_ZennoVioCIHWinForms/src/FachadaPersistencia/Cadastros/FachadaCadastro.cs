using SabreFramework.DataAccess;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.FachadaPersistencia.Cadastros
{
    /// <summary>
    /// Keeps the records of a simple register (code and name) in the store: a record needs a name,
    /// an insert gets the next code, and a change or delete needs an existing code.
    /// </summary>
    public class FachadaCadastro<T> where T : class, ICadastro
    {
        private readonly string descricao;

        /// <param name="descricao">The register's name in messages, e.g. "Tipo de Controle".</param>
        public FachadaCadastro(string descricao)
        {
            this.descricao = descricao;
        }

        public Retorno Salvar(T registro, ETipoCRUD tipo)
        {
            if (string.IsNullOrWhiteSpace(registro.Nome))
                return new Retorno(false, "Informe o nome do " + descricao + "!");

            var colecao = new ColecaoDocumentos<T>();
            if (tipo == ETipoCRUD.Insert)
                registro.Codigo = 0;
            else if (colecao.ObterPorCodigo(registro.Codigo) == null)
                return new Retorno(false, descricao + " não encontrado!");

            var retorno = new Retorno(true, descricao + " salvo com sucesso!");
            retorno.CodigoRegistro = colecao.Salvar(registro);
            return retorno;
        }

        public Retorno Excluir(long codigo)
        {
            if (!new ColecaoDocumentos<T>().Excluir(codigo))
                return new Retorno(false, descricao + " não encontrado!");
            var retorno = new Retorno(true, descricao + " excluído com sucesso!");
            retorno.CodigoRegistro = codigo;
            return retorno;
        }

        /// <summary>The record with the code, or null.</summary>
        public T Obter(long codigo)
        {
            return new ColecaoDocumentos<T>().ObterPorCodigo(codigo);
        }
    }
}
