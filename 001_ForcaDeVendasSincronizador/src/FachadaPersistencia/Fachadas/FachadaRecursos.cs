/*
 * Saves visit schedules through one collection shared by this instance. Create zeroes the code
 * before saving, and Edit saves the schedule unchanged. Both return whatever Salvar returns.
 */
using ForcaDeVendas.DominioProblema;
using SabreFramework.DataAccess;

namespace ForcaDeVendas.FachadaPersistencia.Fachadas
{
    public class FachadaRecursos
    {
        private readonly ColecaoDocumentos<AgendaVisita> agendas = new ColecaoDocumentos<AgendaVisita>();

        public long CriarAgendaVisita(AgendaVisita agendaVisita)
        {
            // The caller's object is changed too, so any code it carried is dropped before Salvar
            // sees it.
            agendaVisita.Codigo = 0;
            return agendas.Salvar(agendaVisita);
        }

        /// <summary>Replaces the stored schedule that has the same code.</summary>
        public long EditarAgendaVisita(AgendaVisita agendaVisita)
        {
            return agendas.Salvar(agendaVisita);
        }
    }
}
