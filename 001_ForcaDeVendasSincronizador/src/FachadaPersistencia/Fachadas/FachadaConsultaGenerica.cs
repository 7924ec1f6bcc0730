using System.Linq;
using ForcaDeVendas.DominioProblema;
using ForcaDeVendas.DominioProblema.Mobilidade;
using SabreFramework.DataAccess;
using SabreFramework.DominioProblema;

namespace ForcaDeVendas.FachadaPersistencia.Fachadas
{
    public class FachadaConsultaGenerica
    {
        /// <summary>The stored client with this CPF/CNPJ, or a new one with code 0 when there is none.</summary>
        public ClienteMbl LocalizeClienteMobilidadePorCpfOuCnpj(string cpfCnpj)
        {
            return new ColecaoDocumentos<ClienteMbl>().ObterTodos().FirstOrDefault(c => c.Pessoa.CpfCnpj == cpfCnpj) ?? new ClienteMbl();
        }

        /// <summary>Status true when a device with this key is registered and linked to a stored seller.</summary>
        public Retorno LocalizePorChaveAutenticacao(string chaveAutenticacao)
        {
            var aparelho = new ColecaoDocumentos<Aparelho>().ObterTodos().FirstOrDefault(a => a.ChaveAutenticacao == chaveAutenticacao);
            if (aparelho == null)
                return new Retorno(false, "Aparelho não cadastrado.");
            if (new ColecaoDocumentos<Vendedor>().ObterPorCodigo(aparelho.CodigoVendedor) == null)
                return new Retorno(false, "Aparelho não vinculado a um vendedor.");
            return new Retorno(true) { CodigoRegistro = aparelho.Codigo };
        }
    }
}
