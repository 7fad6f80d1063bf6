/*
 * Event data holding a window name in fenster and, optionally, an Ansicht value.
 */
using System;
using Ixlavio.Calculation.Isokorb.KST.GirderData;

namespace Ixlavio.Calculation.Isokorb.KST.Main
{
    public class NeuZeichnenEventArgs : EventArgs
    {
        public Ansicht ansicht;
        public string fenster;

        public NeuZeichnenEventArgs(string fenster, Ansicht ansicht)
        {
            this.ansicht = ansicht;
            this.fenster = fenster;
        }

        /// <summary>
        /// Leaves ansicht at its default value.
        /// </summary>
        public NeuZeichnenEventArgs(string fenster)
        {
            this.fenster = fenster;
        }
    }
}
