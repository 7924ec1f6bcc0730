using ForcaDeVendas.DominioProblema.Mobilidade;
using SabreFramework.DataAccess;
using SabreFramework.DominioProblema;

namespace ForcaDeVendas.FachadaPersistencia.Fachadas
{
    public class FachadaCadastros
    {
        private readonly ColecaoDocumentos<ClienteMbl> clientes = new ColecaoDocumentos<ClienteMbl>();

        /// <summary>Stores the client under a new code; a client without CPF/CNPJ could not be found again and is refused.</summary>
        public Retorno CriarCadClienteMobilidade(ClienteMbl cliente)
        {
            if (string.IsNullOrEmpty(cliente.Pessoa.CpfCnpj))
                return new Retorno(false, " CPF/CNPJ não informado.");
            cliente.Codigo = 0;
            return new Retorno(true) { CodigoRegistro = clientes.Salvar(cliente) };
        }

        /// <summary>Replaces the stored client that has the same code.</summary>
        public Retorno EditarCadClienteMobilidade(ClienteMbl cliente)
        {
            return new Retorno(true) { CodigoRegistro = clientes.Salvar(cliente) };
        }
    }
}
