/*
 * Checks that the volume service creates a global rendering volume named after the requested id
 * and that removing the id destroys it.
 */
using System.Threading.Tasks;
using Code.Infrastructure.Volume;
using Tests.Helpers;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class VolumeTests
    {
        [Fact]
        public async Task LoadVolumeCreatesTheVolumeAndRemoveVolumeDestroysIt()
        {
            var volumes = App.Start().Resolve<IVolumeService>();

            await volumes.LoadVolume(VolumeId.MenuRetro);
            var volume = Object.FindObjectOfType<UnityEngine.Rendering.Volume>();
            Assert.Equal("MenuRetroVolume", volume.gameObject.name);
            Assert.True(volume.isGlobal);

            volumes.RemoveVolume(VolumeId.MenuRetro);
            // Unity's bool conversion on an object yields false once it has been destroyed.
            Assert.False(volume);
            Assert.Null(Object.FindObjectOfType<UnityEngine.Rendering.Volume>());
        }
    }
}
