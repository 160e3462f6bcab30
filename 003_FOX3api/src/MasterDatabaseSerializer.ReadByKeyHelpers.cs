#pragma warning disable CS1591, CS0612

public sealed partial class MasterDatabaseSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Every helper here follows this pattern. A null argument is never cast;
    /// default(ConfigEffectDuration) goes to the overload instead, so the overload always gets a
    /// value of its declared parameter type. A non-null argument that cannot be cast to that type
    /// throws InvalidCastException before Read is reached, and the reader is left untouched.
    /// </summary>
    internal static object _190(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigEffectDuration)value, reader) : Read(default(global::FOX3api.ConfigEffectDuration), reader)); }
    internal static object _191(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigKadaiPosition)value, reader) : Read(default(global::FOX3api.ConfigKadaiPosition), reader)); }
    internal static object _192(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigPlayerParameterDistance)value, reader) : Read(default(global::FOX3api.ConfigPlayerParameterDistance), reader)); }
    internal static object _193(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigPlayerSubParameter)value, reader) : Read(default(global::FOX3api.ConfigPlayerSubParameter), reader)); }
    internal static object _194(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigTargetTeam)value, reader) : Read(default(global::FOX3api.ConfigTargetTeam), reader)); }
    internal static object _195(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.KadaiManagerContractType)value, reader) : Read(default(global::FOX3api.KadaiManagerContractType), reader)); }
    /// <summary>
    /// Both branches of the conditional call the same overload and differ only in the first
    /// argument. So the helper's result is whatever that overload returns, converted to object, and
    /// it does not depend on whether the input was null.
    /// </summary>
    internal static object _196(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigCostType)value, reader) : Read(default(global::FOX3api.ConfigCostType), reader)); }
    internal static object _197(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.KadaiManagerType)value, reader) : Read(default(global::FOX3api.KadaiManagerType), reader)); }
    internal static object _198(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigNaviConditionType)value, reader) : Read(default(global::FOX3api.ConfigNaviConditionType), reader)); }
    internal static object _199(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigNaviOperatorType)value, reader) : Read(default(global::FOX3api.ConfigNaviOperatorType), reader)); }
    internal static object _200(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigDspLocationType)value, reader) : Read(default(global::FOX3api.ConfigDspLocationType), reader)); }
    internal static object _201(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigNaviEffectTarget)value, reader) : Read(default(global::FOX3api.ConfigNaviEffectTarget), reader)); }
    internal static object _202(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigNaviEffectType)value, reader) : Read(default(global::FOX3api.ConfigNaviEffectType), reader)); }
    internal static object _203(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigForwardToType)value, reader) : Read(default(global::FOX3api.ConfigForwardToType), reader)); }
    internal static object _204(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigScreenType)value, reader) : Read(default(global::FOX3api.ConfigScreenType), reader)); }
    internal static object _205(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigPerformanceFoot)value, reader) : Read(default(global::FOX3api.ConfigPerformanceFoot), reader)); }
    internal static object _206(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigPlayerItemType)value, reader) : Read(default(global::FOX3api.ConfigPlayerItemType), reader)); }
    internal static object _207(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigPlayerParameterValueType)value, reader) : Read(default(global::FOX3api.ConfigPlayerParameterValueType), reader)); }
    internal static object _208(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigPresentBoxExpirationType)value, reader) : Read(default(global::FOX3api.ConfigPresentBoxExpirationType), reader)); }
    /// <summary>
    /// The three stadium-related types each get their own helper with no shared logic. Changing one
    /// overload's behaviour affects only the helper that names that exact type.
    /// </summary>
    internal static object _209(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigStadium)value, reader) : Read(default(global::FOX3api.ConfigStadium), reader)); }
    internal static object _210(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigStadiumEnvironment)value, reader) : Read(default(global::FOX3api.ConfigStadiumEnvironment), reader)); }
    internal static object _211(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigStadiumLighting)value, reader) : Read(default(global::FOX3api.ConfigStadiumLighting), reader)); }
    internal static object _212(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigShopCostType)value, reader) : Read(default(global::FOX3api.ConfigShopCostType), reader)); }
    internal static object _213(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigTactic)value, reader) : Read(default(global::FOX3api.ConfigTactic), reader)); }
    /// <summary>
    /// The helper is tied to the Read overload only by the type in the cast and in default(...). If
    /// the TrainingType overload is renamed or its parameter type changes, this line must change
    /// with it, or overload resolution will pick a different Read.
    /// </summary>
    internal static object _214(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.TrainingType)value, reader) : Read(default(global::FOX3api.TrainingType), reader)); }
    internal static object _215(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigSkillEffectType)value, reader) : Read(default(global::FOX3api.ConfigSkillEffectType), reader)); }
    internal static object _216(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigSkillTargetAreaType)value, reader) : Read(default(global::FOX3api.ConfigSkillTargetAreaType), reader)); }
    internal static object _217(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigSkillParameterType)value, reader) : Read(default(global::FOX3api.ConfigSkillParameterType), reader)); }
    internal static object _218(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigSkillTargetPlayerType)value, reader) : Read(default(global::FOX3api.ConfigSkillTargetPlayerType), reader)); }
    /// <summary>
    /// The target is a dictionary entry with a ConfigKitType key and a ClientKit value.
    /// KeyValuePair is a struct, so default(KeyValuePair&lt;ConfigKitType, ClientKit&gt;) is never
    /// null. On null input the overload gets a pair holding the key type's default and the value
    /// type's default together.
    /// </summary>
    internal static object _219(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::System.Collections.Generic.KeyValuePair<global::FOX3api.ConfigKitType, global::ClientKit>)value, reader) : Read(default(global::System.Collections.Generic.KeyValuePair<global::FOX3api.ConfigKitType, global::ClientKit>), reader)); }
    /// <summary>
    /// What a null input becomes depends on whether ModelLightmapData is a class or a struct. For a
    /// class, default is null, so the overload receives null anyway. For a struct, it receives a
    /// zeroed instance.
    /// </summary>
    internal static object _221(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::ModelLightmapData)value, reader) : Read(default(global::ModelLightmapData), reader)); }
    /// <summary>
    /// ConfigKitType is also the key type of the pair handled by _219. This helper reads a
    /// standalone ConfigKitType value, not one inside a dictionary entry.
    /// </summary>
    internal static object _223(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigKitType)value, reader) : Read(default(global::FOX3api.ConfigKitType), reader)); }
    /// <summary>
    /// As with ModelLightmapData, whether null input arrives as null or as a zeroed vector depends
    /// on whether UnityVector4 is a class or a struct. The same holds for UnityVector2 on the next
    /// line.
    /// </summary>
    internal static object _225(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::UnityVector4)value, reader) : Read(default(global::UnityVector4), reader)); }
    internal static object _226(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::UnityVector2)value, reader) : Read(default(global::UnityVector2), reader)); }
    /// <summary>
    /// This pair has a ConfigKitHotspotsType key and a ClientKitPiece value. It follows the same
    /// rule as _219: null input becomes a default pair, never a null reference.
    /// </summary>
    internal static object _227(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::System.Collections.Generic.KeyValuePair<global::FOX3api.ConfigKitHotspotsType, global::ClientKitPiece>)value, reader) : Read(default(global::System.Collections.Generic.KeyValuePair<global::FOX3api.ConfigKitHotspotsType, global::ClientKitPiece>), reader)); }
    /// <summary>
    /// This helper reads a standalone value of the key type used by the pair in _227, separately
    /// from the dictionary entry.
    /// </summary>
    internal static object _228(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigKitHotspotsType)value, reader) : Read(default(global::FOX3api.ConfigKitHotspotsType), reader)); }
    /// <summary>
    /// This pair uses a ConfigKitHotspotType key with a ClientKitHotspot value. The key type
    /// differs from the one in _227 by a single letter, so each is a separate type with its own
    /// helpers.
    /// </summary>
    internal static object _230(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::System.Collections.Generic.KeyValuePair<global::FOX3api.ConfigKitHotspotType, global::ClientKitHotspot>)value, reader) : Read(default(global::System.Collections.Generic.KeyValuePair<global::FOX3api.ConfigKitHotspotType, global::ClientKitHotspot>), reader)); }
    /// <summary>
    /// This helper reads a standalone value of the key type used by the pair in _230. Keep it in
    /// step with that helper if the key type of the pair changes.
    /// </summary>
    internal static object _231(object value, ProtoBuf.ProtoReader reader) { return (value != null ? Read((global::FOX3api.ConfigKitHotspotType)value, reader) : Read(default(global::FOX3api.ConfigKitHotspotType), reader)); }
}
