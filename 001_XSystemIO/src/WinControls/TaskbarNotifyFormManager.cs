/*
 * Slides a given form up from the bottom edge of the primary screen's working area, holds it,
 * slides it back down and closes it. Show places the form just below that edge and starts a 20 ms
 * timer. Each tick turns the elapsed stopwatch time into the visible share of the form's height
 * and sets Top from it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace XSystem.WinControls
{
    /// <summary>
    /// Shows a form at the bottom right of the screen's working area: it comes in, stays, goes away and closes.
    /// </summary>
    public class TaskbarNotifyFormManager
    {
        private readonly Form _form;
        private readonly Timer _timer = new Timer();
        private readonly Stopwatch _watch = new Stopwatch();
        private int _showMs, _stayMs, _hideMs;

        public TaskbarNotifyFormManager(Form form)
        {
            _form = form;
            _timer.Interval = 20;
            _timer.Tick += Timer_Tick;
        }

        public void Show(int showMs, int stayMs, int hideMs)
        {
            _showMs = showMs;
            _stayMs = stayMs;
            _hideMs = hideMs;

            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Form active = Form.ActiveForm;
            _form.StartPosition = FormStartPosition.Manual;
            _form.Location = new Point(area.Right - _form.Width, area.Bottom);
            _form.Show();
            // Reactivates the form that had focus before, so the notification doesn't take it.
            if (active != null)
                active.Activate();

            _watch.Start();
            _timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            long ms = _watch.ElapsedMilliseconds;
            double shown; // the part of the form's height in view
            // If the form has been closed by other means, the timer stops instead of moving it.
            if (_form.IsDisposed)
            {
                _timer.Stop();
                return;
            }
            // Example with 500, 3000 and 500 ms and a 100-pixel form: at 250 ms half the form is
            // shown and Top is the bottom less 50; from 500 to 3500 ms all of it shows; at 3750 ms
            // half again; from 4000 ms the form closes. A zero phase length skips its branch, so
            // there is no division by zero.
            if (ms < _showMs)
                shown = (double)ms / _showMs;
            else if (ms < _showMs + _stayMs)
                shown = 1;
            else if (ms < _showMs + _stayMs + _hideMs)
                shown = 1 - (double)(ms - _showMs - _stayMs) / _hideMs;
            else
            {
                _timer.Stop();
                _form.Close();
                return;
            }
            _form.Top = Screen.PrimaryScreen.WorkingArea.Bottom - (int)(_form.Height * shown);
        }
    }
}
