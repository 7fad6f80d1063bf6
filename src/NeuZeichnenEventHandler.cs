/*
 * Delegate type for handlers that receive a sender and NeuZeichnenEventArgs and return nothing.
 */
using Ixlavio.Calculation.Isokorb.KST.Main.ConvertUnits;
using Ixlavio.Calculation.Isokorb.KST.Main.Position;


namespace Ixlavio.Calculation.Isokorb.KST.Main
{
    public delegate void NeuZeichnenEventHandler(object sender, NeuZeichnenEventArgs e);
}
