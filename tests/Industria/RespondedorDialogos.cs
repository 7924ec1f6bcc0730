using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.Industria
{
    /// <summary>
    /// Answers the windows a screen opens modally while a test drives it, so that no test waits for
    /// a person. A Windows Forms timer keeps ticking inside modal loops: on each tick, when the next
    /// queued answer accepts the topmost window it acts on it; a message box that it does not take
    /// is closed with OK. The text of every message box seen is kept in Mensagens.
    /// </summary>
    public sealed class RespondedorDialogos : IDisposable
    {
        private readonly Timer relogio = new Timer { Interval = 50 };
        private readonly List<Tuple<Func<Form, bool>, Action<Form>>> respostas = new List<Tuple<Func<Form, bool>, Action<Form>>>();
        private readonly HashSet<Form> lidas = new HashSet<Form>();

        public RespondedorDialogos()
        {
            relogio.Tick += Responder;
            relogio.Start();
        }

        public List<string> Mensagens { get; } = new List<string>();

        /// <summary>Answers the next message box with the result.</summary>
        public RespondedorDialogos MessageBox(DialogResult resultado)
        {
            return Quando(EhMessageBox, f => Fechar(f, resultado));
        }

        /// <summary>Acts on the next visible window of type T (fill it, click its buttons ...).</summary>
        public RespondedorDialogos Janela<T>(Action<T> acao) where T : Form
        {
            return Quando(f => f is T, f => acao((T)f));
        }

        public RespondedorDialogos Quando(Func<Form, bool> aceita, Action<Form> acao)
        {
            respostas.Add(Tuple.Create(aceita, acao));
            return this;
        }

        public static bool EhMessageBox(Form janela)
        {
            return janela.GetType().Name.Contains("MessageBox");
        }

        /// <summary>The message of a (Mono) message box.</summary>
        public static string TextoMessageBox(Form janela)
        {
            FieldInfo campo = janela.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .FirstOrDefault(c => c.FieldType == typeof(string) && c.Name.ToLower().Contains("text"));
            return campo == null ? janela.Text : (string)campo.GetValue(janela);
        }

        public static void Fechar(Form janela, DialogResult resultado)
        {
            janela.DialogResult = resultado;
            janela.Close();
        }

        // Only the topmost window is answered, so a message box raised by an answer is dealt with
        // before the window under it. Mono does not fire a timer again while its Tick runs, so an
        // answer is posted to the window's message loop: when it opens another modal window (a
        // message box after a click), later ticks answer that one.
        private void Responder(object sender, EventArgs e)
        {
            Form janela = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !f.IsDisposed);
            if (janela == null)
                return;
            if (EhMessageBox(janela) && lidas.Add(janela))
                Mensagens.Add(TextoMessageBox(janela));
            if (respostas.Count > 0 && respostas[0].Item1(janela))
            {
                var resposta = respostas[0];
                respostas.RemoveAt(0);
                janela.BeginInvoke(new Action(() => resposta.Item2(janela)));
            }
            else if (EhMessageBox(janela))
                Fechar(janela, DialogResult.OK);
        }

        public void Dispose()
        {
            relogio.Stop();
            relogio.Dispose();
        }
    }
}
