/*
 * Checks that a newly constructed ActiveRepository starts with the expected device settings:
 * post-master priority and paging volume, priority over paging, mixer mode, input 1 then input 2,
 * a back-panel override, and empty or placeholder version and wallpanel data.
 */
using Xunit;
using static PelteNia.Repository.RepoConfig;

namespace PelteNia.Tests
{
    public class RepoConfigTests
    {
        [Fact]
        public void ActiveRepository_StartsWithTheDeviceDefaults()
        {
            var r = new ActiveRepository();
            Assert.Equal(PriorityVolumeEnum.PriorityVolume_PostMaster, r.Type_PriorityVolume.PriorityVolumeEnum);
            Assert.Equal(PriorityPrecedenceEnum.PriorityPrecedence_PriorityOverPaging, r.Type_PriorityPrecedence.PriorityPrecedenceEnum);
            Assert.Equal(PagingVolumeEnum.PagingVolume_PostMaster, r.Type_PagingVolume.PagingVolumeEnum);
            Assert.Equal(SourceSelectionEnum.SourceSelection_MixerMode, r.Type_SourceSelection.SourceSelectionEnum);
            Assert.Equal(PriorityModeEnum.PriorityMode_In1ThenIn2, r.Type_PriorityMode.PriorityModeEnum);
            Assert.True(r.OverrideBackpanel);
            Assert.Equal(100, r.Priority_Release_Time);
            // Each of the three app version parts starts at -1.
            Assert.Equal(new[] { -1, -1, -1 }, r.Device_Version.app);
            Assert.Empty(r.Wallpanels_Discovered.wallpanels);
            var zones = new[] { r.Wallpanels_Paired_ZoneA, r.Wallpanels_Paired_ZoneB, r.Wallpanels_Paired_ZoneC, r.Wallpanels_Paired_ZoneD };
            Assert.All(zones, z => Assert.Equal(16, z.wallpanels.Count));
            // Lists are compared by reference, so four distinct results mean each zone owns its
            // own list, and editing one zone's panels cannot change another's.
            Assert.Equal(4, zones.Select(z => z.wallpanels).Distinct().Count());
            // All 64 paired slots (4 zones × 16) start with the unknown pcbid.
            Assert.All(zones.SelectMany(z => z.wallpanels), p => Assert.Equal(DEFAULT_UNKNOWN_INT, p.pcbid));
        }
    }
}
