/*
 * Defines the option sets for priority, paging and source selection as enums, each wrapped by a
 * class that holds one value. The enums carry string forms for both JSON libraries that the
 * project uses.
 */
namespace PelteNia
{
    using Newtonsoft.Json;
    using System.Runtime.Serialization;
    using System.Text.Json.Serialization;

    // Enumerations
    #region Enumerations

    [System.Text.Json.Serialization.JsonConverter(typeof(JsonStringEnumConverter))]
    public enum PriorityVolumeEnum
    {
        /// <summary>
        /// The System.Text.Json converter on each enum reads and writes it as a string. Each member
        /// also carries a Newtonsoft.Json JsonProperty naming its text form, and the explicit
        /// numbers fix its integer form.
        /// </summary>
        [JsonProperty("hide")]
        hide = 0,
        [JsonProperty("ambient")]
        ambient = 1,
        [JsonProperty("normal")]
        normal = 2,
        [JsonProperty("mute")]
        mute = 3,
        PriorityVolume_PostMaster = 4,
        PriorityVolume_PreMaster = 5,
    }

    [System.Text.Json.Serialization.JsonConverter(typeof(JsonStringEnumConverter))]
    public enum PriorityPrecedenceEnum
    {
        [JsonProperty("volume")]
        volume = 0,
        [JsonProperty("mute")]
        mute = 1,
        /// <summary>
        /// Text forms use hyphens where the C# names use underscores, as "volume-override" does
        /// here.
        /// </summary>
        [JsonProperty("volume-override")]
        [EnumMember(Value = "volume-override")]
        [JsonStringEnumMemberName("volume-override")]
        volume_override = 2,
        PriorityPrecedence_PriorityOverPaging = 3,
        PriorityPrecedence_PagingOverPriority = 4,
    }

    [System.Text.Json.Serialization.JsonConverter(typeof(JsonStringEnumConverter))]
    public enum PagingVolumeEnum
    {
        [JsonProperty("hide")]
        hide = 0,
        [JsonProperty("background")]
        background = 1,
        [JsonProperty("normal")]
        normal = 2,
        [JsonProperty("mute")]
        mute = 3,
        PagingVolume_PostMaster = 4,
        PagingVolume_PreMaster = 5,
    }

    [System.Text.Json.Serialization.JsonConverter(typeof(JsonStringEnumConverter))]
    public enum SourceSelectionEnum
    {
        /// <summary>
        /// Source choices run from 0 for auto_tv to 4 for rx2; because the numbers are explicit,
        /// reordering the members does not change them.
        /// </summary>
        [JsonProperty("auto-tv")]
        [EnumMember(Value = "auto-tv")]
        [JsonStringEnumMemberName("auto-tv")]
        auto_tv = 0,
        [JsonProperty("priority-1")]
        [EnumMember(Value = "priority-1")]
        [JsonStringEnumMemberName("priority-1")]
        priority_1 = 1,
        [JsonProperty("priority-1-rx1")]
        [EnumMember(Value = "priority-1-rx1")]
        [JsonStringEnumMemberName("priority-1-rx1")]
        priority_1_rx1 = 2,
        [JsonProperty("rx1")]
        rx1 = 3,
        [JsonProperty("rx2")]
        rx2 = 4,
        SourceSelection_MixerMode = 5,
        SourceSelection_MatrixMode = 6,
    }

    [System.Text.Json.Serialization.JsonConverter(typeof(JsonStringEnumConverter))]
    public enum PriorityModeEnum
    {
        /// <summary>
        /// Disabled is 0, so it is the value a new PriorityModeType's property starts with.
        /// </summary>
        [JsonProperty("disabled")]
        disabled = 0,
        [JsonProperty("lowering")]
        lowering = 1,
        [JsonProperty("clean-feed")]
        [EnumMember(Value = "clean-feed")]
        [JsonStringEnumMemberName("clean-feed")]
        clean_feed = 2,
        [JsonProperty("mute")]
        mute = 3,
        PriorityMode_In1ThenIn2 = 4,
        PriorityMode_In1AndIn2 = 5,
    }

    #endregion

    /// <summary>
    /// Each wrapper holds one enum value, and a new instance starts at that enum's zero member,
    /// here hide.
    /// </summary>
    public class PriorityVolumeType
    {
        public PriorityVolumeEnum PriorityVolumeEnum { get; set; }

        public PriorityVolumeType()
        {

        }
    }

    public class PriorityPrecedenceType
    {
        public PriorityPrecedenceEnum PriorityPrecedenceEnum { get; set; }

        public PriorityPrecedenceType()
        {

        }
    }

    public class PagingVolumeType
    {
        public PagingVolumeEnum PagingVolumeEnum { get; set; }

        public PagingVolumeType()
        {

        }
    }

    public class SourceSelectionType
    {
        public SourceSelectionEnum SourceSelectionEnum { get; set; }

        public SourceSelectionType()
        {

        }
    }

    public class PriorityModeType
    {
        public PriorityModeEnum PriorityModeEnum { get; set; }

        public PriorityModeType()
        {

        }
    }
}
