/*
 * Checks Transformer's parent-to-child composition without the app, then ResolutionS and Time2 on
 * the launched app's UI thread.
 */
using System;
using System.Numerics;
using Replicant;
using Xunit;

namespace GpsBook.Tests
{
    public class ReplicantTests
    {
        [Fact]
        public void AChildsFinalIsItsParentsFinalPlusItsLocal()
        {
            Transformer grandchild = new Transformer(new Vector3(0, 2, 0));
            Transformer child = new Transformer(new[] { grandchild }, new Vector3(1, 0, 0));
            Transformer parent = new Transformer(new[] { child }, new Vector3(1, 1, 1), new Vector3(10, 0, 0), new Vector3(0, 0, 30));
            // The child's final position is the parent's (10, 0, 0) plus its local (1, 0, 0), and
            // it takes the parent's rotation.
            Assert.Equal(new Vector3(11, 0, 0), child.positionerfinal);
            Assert.Equal(new Vector3(0, 0, 30), child.Rotationerfinal);

            parent.positionerlocal = new Vector3(20, 5, 0);
            parent.Rotationerlocal = new Vector3(0, 0, 45);
            // Setting the parent's locals propagates down: 20 + 1 + 0 and 5 + 0 + 2 give (21, 7,
            // 0).
            Assert.Equal(new Vector3(21, 7, 0), grandchild.positionerfinal);
            Assert.Equal(new Vector3(0, 0, 45), grandchild.Rotationerfinal);
        }

        [Fact]
        public void ScreenPositionsAndTimeSinceStart()
        {
            Phone.Launch();
            Phone.OnUi(() =>
            {
                ResolutionS.DefResolutionS(450, 800);
                Assert.Equal(new Vector3(0.5f, 0.5f, 0), ResolutionS.ResolutionPercentage);
                // At 450 by 800 the scale is 0.5, and half the width with a quarter of the height
                // give (225, 200).
                Assert.Equal(new Vector3(225, 200, 0), ResolutionS.SetPositionInScreenPercentage(0.5f, 0.25f));

                DateTime start = Time2.start;
                // Start is moved 75 s back and restored afterwards, since Time2's start is static.
                Time2.start = DateTime.Now.AddSeconds(-75);
                Assert.Equal(75, Time2.SecondsTime());
                Assert.InRange(Time2.MiliSecondsTime(), 75000, 76000);
                Time2.start = start;
            });
        }
    }
}
