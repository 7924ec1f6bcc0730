/*
 * Saves a MotivoNaoVendaCliente through a new collection after zeroing its code (the caller's
 * object too), and returns Salvar's result.
 */
using ForcaDeVendas.DominioProblema.Mobilidade;
using SabreFramework.DataAccess;

namespace ForcaDeVendas.FachadaPersistencia.Fachadas.Mobilidade
{
    public class FachadaMotivoNaoVendaClienteMbl
    {
        public long Criar(MotivoNaoVendaCliente motivo)
        {
            motivo.Codigo = 0;
            return new ColecaoDocumentos<MotivoNaoVendaCliente>().Salvar(motivo);
        }
    }
}
