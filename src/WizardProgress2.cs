using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace XenAdmin
{
    /// <summary>
    /// The list of a wizard's steps down its left side. Each step is shown by its Text; the
    /// current one is bold. The list only shows progress: clicking it does nothing, and the
    /// wizard moves between steps by setting CurrentStep.
    /// </summary>
    public class WizardProgress2<T> : Control where T : Control
    {
        private const int StepTop = 12;
        private const int StepLeft = 12;
        private const int StepHeight = 24;

        private readonly List<T> steps = new List<T>();
        private int currentStep = 0;

        public event EventHandler EnteringStep;
        public event EventHandler LeavingStep;

        public WizardProgress2()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        #region Steps

        /// <summary>
        /// The wizard's steps, in order. The wizard adds its pages here after building them.
        /// </summary>
        public List<T> Steps
        {
            get { return steps; }
        }

        /// <summary>
        /// The index of the current step. Setting a different step raises LeavingStep while the
        /// old step is still current, then EnteringStep once the new one is.
        /// </summary>
        public int CurrentStep
        {
            get { return currentStep; }
            set
            {
                if (value < 0 || value >= steps.Count)
                    throw new ArgumentOutOfRangeException("value");

                if (value != currentStep)
                {
                    if (currentStep >= 0 && currentStep < steps.Count && LeavingStep != null)
                        LeavingStep(this, EventArgs.Empty);

                    currentStep = value;

                    if (EnteringStep != null)
                        EnteringStep(this, EventArgs.Empty);
                }
                Invalidate();
            }
        }

        /// <summary>
        /// The page of the current step, or null while there are no steps.
        /// </summary>
        public T CurrentStepTabPage
        {
            get
            {
                if (currentStep < 0 || currentStep >= steps.Count)
                    return null;
                return steps[currentStep];
            }
        }

        public bool IsFirstStep
        {
            get { return currentStep == 0; }
        }

        public bool IsLastStep
        {
            get { return currentStep == steps.Count - 1; }
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);

            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                for (int i = 0; i < steps.Count; i++)
                {
                    Rectangle bounds = new Rectangle(StepLeft, StepTop + i * StepHeight,
                        Width - StepLeft - 4, StepHeight);
                    bool current = i == currentStep;
                    if (current)
                    {
                        using (Brush marker = new SolidBrush(SystemColors.Highlight))
                            e.Graphics.FillRectangle(marker, 2, bounds.Top + 4, 4, StepHeight - 8);
                    }
                    TextRenderer.DrawText(e.Graphics, steps[i].Text, current ? bold : Font, bounds,
                        current ? ForeColor : SystemColors.GrayText,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
            }

            using (Pen edge = new Pen(SystemColors.ControlDark))
                e.Graphics.DrawLine(edge, Width - 1, 0, Width - 1, Height);

            base.OnPaint(e);
        }

        #endregion
    }
}
