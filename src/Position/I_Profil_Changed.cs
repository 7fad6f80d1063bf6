/*
 * Delegate type that takes a sender and ProfilArgs and returns a double.
 */
namespace Ixlavio.Calculation.Isokorb.KST.Main.Position
{
    public delegate double UValidiereEventHandler(object sender, ProfilArgs e);
}
