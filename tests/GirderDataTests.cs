/*
 * Builds girder outlines from section dimensions and checks their geometry. An IPE 200 table entry
 * goes through MakeGirderPointsTt, and a double-channel outline is built with MakeGirderPointsUu.
 * Both fill GirderPoly1 and GirderPoly2 on the same GirderData instance, and the test reads them
 * after each call.
 */
using System.Linq;
using Xunit;
using Profile = Ixlavio.Calculation.Isokorb.KST.GirderData.GirderData;

namespace Kst.Main.Tests
{
    public class GirderDataTests
    {
        [Fact]
        public void UmrisseDerFrontansichtSindGeschlossenUndSymmetrisch()
        {
            var profile = new Profile();
            var ipe = profile.GetGirderData("IPE 200");
            // The table values are double and the point builder takes float, so each value is
            // cast.
            profile.MakeGirderPointsTt((float)ipe.AktHoehe, (float)ipe.AktBreite, (float)ipe.AktFlanschDicke, (float)ipe.AktStegDicke, (float)ipe.AktRadius);
            // Wie die Frontansicht: Poly1 und das an x = 0 gespiegelte Poly2 ergeben einen Umriss.
            var umriss = profile.GirderPoly1.Select(p => (X: (double)p.X, Y: (double)p.Y))
                .Concat(profile.GirderPoly2.Select(p => (X: -(double)p.X, Y: (double)p.Y))).ToList();
            // A closed outline repeats its first point at the end.
            Assert.Equal(umriss.First(), umriss.Last());
            // Each point needs a mirror partner across the y-axis, and on the next line across the
            // x-axis, within 1e-3 to absorb float rounding.
            Assert.All(umriss, p => Assert.Contains(umriss, q => System.Math.Abs(q.X + p.X) < 1e-3 && System.Math.Abs(q.Y - p.Y) < 1e-3));
            Assert.All(umriss, p => Assert.Contains(umriss, q => System.Math.Abs(q.X - p.X) < 1e-3 && System.Math.Abs(q.Y + p.Y) < 1e-3));
            // 50 and 100 are half of a section 100 wide and 200 high.
            Assert.Equal(50, umriss.Max(p => p.X), 3);
            Assert.Equal(100, umriss.Max(p => p.Y), 3);
            // x = 2.8 is half of a 5.6 web, so the web face lies on the outline.
            Assert.Contains(umriss, p => System.Math.Abs(p.X - 2.8) < 1e-3);

            profile.MakeGirderPointsUu(200, 75, 11.5f, 8.5f, 11.5f, 20);
            var links = profile.GirderPoly1;
            var rechts = profile.GirderPoly2;
            Assert.Equal(links[0], links[links.Count - 1]);
            Assert.Equal(rechts[0], rechts[rechts.Count - 1]);
            // The right outline mirrored at x = 0 must equal the left one point by point, in the
            // same order.
            Assert.Equal(rechts.Select(p => (-p.X, p.Y)), links.Select(p => (p.X, p.Y)));
            // Die Stege stehen sich im Abstand u gegenüber, die Flansche zeigen nach außen.
            Assert.Equal(10, rechts.Min(p => p.X), 3);
            // 85 = 10 + 75: the inner web face at u/2 = 20/2 = 10, plus the flange width 75.
            Assert.Equal(85, rechts.Max(p => p.X), 3);
        }
    }
}
