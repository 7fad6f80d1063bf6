/*
 * Four delegate types with one shared signature: each takes a sender and AbstandChangedArgs and
 * returns a double.
 */
namespace Ixlavio.Calculation.Isokorb.KST.Main.Position
{
    public delegate double A1ValidiereEventHandler(object sender, AbstandChangedArgs e);

    public delegate double Bin1ValidiereEventHandler(object sender, AbstandChangedArgs e);

    public delegate double Bin2ValidiereEventHandler(object sender, AbstandChangedArgs e);

    public delegate double Bout1ValidiereEventHandler(object sender, AbstandChangedArgs e);
}
