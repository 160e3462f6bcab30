/*
 * Serializes one ConfigKadaiItem record into protocol buffer wire format through protobuf-net's
 * ProtoWriter, as one part of the partial MasterDatabaseSerializer model. Write first rejects any
 * instance whose runtime type is not exactly ConfigKadaiItem. It then emits fields 1 to 40 in
 * ascending order, skipping each one whose value is null, zero, or the enum member that maps to
 * wire number 0. Strings go out length-delimited, floats as fixed32, and integers and enums as
 * varints, with every enum translated through an explicit switch. The only state involved is the
 * ProtoWriter passed in, which receives each field's header and value in turn.
 */
using FOX3api;
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MasterDatabaseSerializer : TypeModel {
  /// <summary>
  /// Takes the record and the destination writer and returns nothing. Its only output is the bytes
  /// appended to dest. A null obj fails at the GetType call below with a NullReferenceException
  /// before anything is written. Every later read casts obj to ConfigKadaiItem again, and the check
  /// on the next line guarantees each of those casts is an identity cast.
  /// </summary>
  private static void Write(global::FOX3api.ConfigKadaiItem obj, ProtoWriter dest) {
    // The comparison tests for the exact type, so an instance of a class derived from
    // ConfigKadaiItem is rejected through ThrowUnexpectedSubtype instead of being written with
    // only its base fields. Callers must pass an object whose runtime type is exactly
    // ConfigKadaiItem.
    if(obj.GetType() != typeof(global::FOX3api.ConfigKadaiItem)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigKadaiItem), obj.GetType());
    // String fields are skipped only when null. A non-null string is written even when it has
    // length zero, so a reader can tell an empty category apart from a missing one.
    if (null != ((global::FOX3api.ConfigKadaiItem)obj).category)
    {
      // The header has to come before the value because it packs the field number and wire type
      // into a single varint tag. For field 1 with the String wire type (2) the tag is (1 << 3) |
      // 2 = 10, followed by the UTF-8 length and bytes that WriteString emits.
      ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
      ProtoWriter.WriteString(((global::FOX3api.ConfigKadaiItem)obj).category, dest);
    }
    // Field 2 follows the same null-skip rule as field 1.
    if (null != ((global::FOX3api.ConfigKadaiItem)obj).description)
    {
      ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
      ProtoWriter.WriteString(((global::FOX3api.ConfigKadaiItem)obj).description, dest);
    }
    // Field 3 follows the same null-skip rule. The text is written as given, without splitting or
    // checking its separators.
    if (null != ((global::FOX3api.ConfigKadaiItem)obj).dpmConditionCsv)
    {
      ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
      ProtoWriter.WriteString(((global::FOX3api.ConfigKadaiItem)obj).dpmConditionCsv, dest);
    }
    // The comparison uses C# float equality, so -0f counts as equal to 0f and is skipped as well.
    // NaN is never equal to 0f, so a NaN probability is written.
    if (0f != ((global::FOX3api.ConfigKadaiItem)obj).dpmProbability)
    {
      // Fixed32 always takes four bytes for the float. The tag for field 4 with wire type 5 is (4
      // << 3) | 5 = 37, so a probability of 0.5 produces one tag byte followed by four value
      // bytes.
      ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, dest);
      ProtoWriter.WriteSingle(((global::FOX3api.ConfigKadaiItem)obj).dpmProbability, dest);
    }
    // Field 5 follows the same null-skip rule as the other CSV strings.
    if (null != ((global::FOX3api.ConfigKadaiItem)obj).dpmTriggerActionCsv)
    {
      ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
      ProtoWriter.WriteString(((global::FOX3api.ConfigKadaiItem)obj).dpmTriggerActionCsv, dest);
    }
    // The enum-to-number mapping is spelled out in the switch below, so the wire number does not
    // depend on the enum's declared integer values. A member added to the enum without a case here
    // reaches the default branch and throws. WHOLE_MATCH maps to 0 and is the omitted default, so a
    // record with WHOLE_MATCH writes nothing for field 6.
    if (global::FOX3api.ConfigEffectDuration.WHOLE_MATCH != ((global::FOX3api.ConfigKadaiItem)obj).effectDuration)
    {
      // Enums are written with the Variant wire type. For field 6 the tag is (6 << 3) | 0 = 48.
      // ONE_PHASE, for example, produces tag 48 followed by the single byte 1.
      ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
      // The value is read once into a local, so the switch and the exception call below both work
      // on the same value.
      global::FOX3api.ConfigEffectDuration val = (global::FOX3api.ConfigEffectDuration)((global::FOX3api.ConfigKadaiItem)obj).effectDuration;
      switch ((global::FOX3api.ConfigEffectDuration)val) {
      case global::FOX3api.ConfigEffectDuration.WHOLE_MATCH:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigEffectDuration.ONE_PHASE:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case global::FOX3api.ConfigEffectDuration.ATTACK_PHASE:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case global::FOX3api.ConfigEffectDuration.DEFENSE_PHASE:
        ProtoWriter.WriteInt32(3, dest);
        break;
      default:
        // The field header was written before the switch, so when this throws, dest already holds
        // field 6's tag with no value after it. Output from a failed Write is therefore incomplete
        // and should be discarded.
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
    // Field 7 follows the same null-skip rule as the other CSV strings.
    if (null != ((global::FOX3api.ConfigKadaiItem)obj).fireConditionCsv)
    {
      ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
      ProtoWriter.WriteString(((global::FOX3api.ConfigKadaiItem)obj).fireConditionCsv, dest);
    }
    // This uses the same float rule as dpmProbability: 0f and -0f are omitted, and any other
    // value, including NaN, is written as fixed32 field 8.
    if (0f != ((global::FOX3api.ConfigKadaiItem)obj).fireProbability)
    {
      ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Fixed32, dest);
      ProtoWriter.WriteSingle(((global::FOX3api.ConfigKadaiItem)obj).fireProbability, dest);
    }
    // Field 9 follows the same null-skip rule.
    if (null != ((global::FOX3api.ConfigKadaiItem)obj).fireTriggerActionCsv)
    {
      ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
      ProtoWriter.WriteString(((global::FOX3api.ConfigKadaiItem)obj).fireTriggerActionCsv, dest);
    }
    // Field 10 follows the same null-skip rule.
    if (null != ((global::FOX3api.ConfigKadaiItem)obj).imageName)
    {
      ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
      ProtoWriter.WriteString(((global::FOX3api.ConfigKadaiItem)obj).imageName, dest);
    }
    // Field 11 follows the same null-skip rule. A missing name and an empty name therefore produce
    // different output.
    if (null != ((global::FOX3api.ConfigKadaiItem)obj).name)
    {
      ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
      ProtoWriter.WriteString(((global::FOX3api.ConfigKadaiItem)obj).name, dest);
    }
    // FW maps to 0 and is the omitted default. An item with no position set produces no field
    // 12.
    if (global::FOX3api.ConfigKadaiPosition.FW != ((global::FOX3api.ConfigKadaiItem)obj).pos)
    {
      // The tag for field 12 is (12 << 3) | 0 = 96. GK, for example, is written as tag 96 followed
      // by 3.
      ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
      global::FOX3api.ConfigKadaiPosition val = (global::FOX3api.ConfigKadaiPosition)((global::FOX3api.ConfigKadaiItem)obj).pos;
      switch ((global::FOX3api.ConfigKadaiPosition)val) {
      case global::FOX3api.ConfigKadaiPosition.FW:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigKadaiPosition.MF:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case global::FOX3api.ConfigKadaiPosition.DF:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case global::FOX3api.ConfigKadaiPosition.GK:
        ProtoWriter.WriteInt32(3, dest);
        break;
      default:
        // An undefined pos value, such as an out-of-range integer cast to the enum, ends up here
        // and throws after field 12's header has already been written.
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
    // Distance fields 13, 16, 19, 22 and 25 all use the same SHORT=0, MEDIUM=1, LONG=2, ALL=3
    // mapping. Changing one of these switches without the others would make the slots decode
    // differently.
    if (global::FOX3api.ConfigPlayerParameterDistance.SHORT != ((global::FOX3api.ConfigKadaiItem)obj).primaryStat1Distance)
    {
      // The primary stat slots are laid out in triples: slot N uses field 10 + 3N for distance, 11
      // + 3N for rarity and 12 + 3N for type. Slot 1 therefore uses 13, 14 and 15. A LONG distance
      // here writes tag 104 and then 2.
      ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
      global::FOX3api.ConfigPlayerParameterDistance val = (global::FOX3api.ConfigPlayerParameterDistance)((global::FOX3api.ConfigKadaiItem)obj).primaryStat1Distance;
      switch ((global::FOX3api.ConfigPlayerParameterDistance)val) {
      case global::FOX3api.ConfigPlayerParameterDistance.SHORT:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigPlayerParameterDistance.MEDIUM:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case global::FOX3api.ConfigPlayerParameterDistance.LONG:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case global::FOX3api.ConfigPlayerParameterDistance.ALL:
        ProtoWriter.WriteInt32(3, dest);
        break;
      default:
        // Any distance value outside the four listed members throws at this point, with field 13's
        // header already written.
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
    // WriteInt32 with the Variant wire type sign-extends negative numbers, so -1 takes ten bytes
    // on the wire while small positive rarities take one. A rarity of 0 is omitted, so a reader
    // cannot distinguish it from an unset value.
    if (0 != ((global::FOX3api.ConfigKadaiItem)obj).primaryStat1Rarity)
    {
      ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
      ProtoWriter.WriteInt32(((global::FOX3api.ConfigKadaiItem)obj).primaryStat1Rarity, dest);
    }
    // Primary type fields 15, 18, 21, 24 and 27 share one mapping, DRIBBLE=1 through PHYSICAL=4.
    // Field 40 also uses it, so a new member needs a case in all six switches.
    if (global::FOX3api.ConfigPlayerPrimaryParameter.PASS != ((global::FOX3api.ConfigKadaiItem)obj).primaryStat1Type)
    {
      // The type switch maps PASS through PHYSICAL to 0 through 4. SHOOT in slot 1, for example,
      // writes tag 120 ((15 << 3) | 0) followed by 2.
      ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
      global::FOX3api.ConfigPlayerPrimaryParameter val = (global::FOX3api.ConfigPlayerPrimaryParameter)((global::FOX3api.ConfigKadaiItem)obj).primaryStat1Type;
      switch ((global::FOX3api.ConfigPlayerPrimaryParameter)val) {
      case global::FOX3api.ConfigPlayerPrimaryParameter.PASS:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.SHOOT:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.DEFENSE:
        ProtoWriter.WriteInt32(3, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL:
        ProtoWriter.WriteInt32(4, dest);
        break;
      default:
        // An undefined primary parameter value throws here, leaving field 15's header without a
        // value.
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
    // Slot 2 starts here. By the 10 + 3N layout it uses fields 16, 17 and 18 for distance, rarity
    // and type.
    if (global::FOX3api.ConfigPlayerParameterDistance.SHORT != ((global::FOX3api.ConfigKadaiItem)obj).primaryStat2Distance)
    {
      ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
      global::FOX3api.ConfigPlayerParameterDistance val = (global::FOX3api.ConfigPlayerParameterDistance)((global::FOX3api.ConfigKadaiItem)obj).primaryStat2Distance;
      switch ((global::FOX3api.ConfigPlayerParameterDistance)val) {
      case global::FOX3api.ConfigPlayerParameterDistance.SHORT:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigPlayerParameterDistance.MEDIUM:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case global::FOX3api.ConfigPlayerParameterDistance.LONG:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case global::FOX3api.ConfigPlayerParameterDistance.ALL:
        ProtoWriter.WriteInt32(3, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
    // This follows the same rule as slot 1's rarity: only a non-zero value is written as field 17.
    if (0 != ((global::FOX3api.ConfigKadaiItem)obj).primaryStat2Rarity)
    {
      ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
      ProtoWriter.WriteInt32(((global::FOX3api.ConfigKadaiItem)obj).primaryStat2Rarity, dest);
    }
    // This is the type for slot 2. It uses the same PASS-omitted mapping as field 15.
    if (global::FOX3api.ConfigPlayerPrimaryParameter.PASS != ((global::FOX3api.ConfigKadaiItem)obj).primaryStat2Type)
    {
      ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
      global::FOX3api.ConfigPlayerPrimaryParameter val = (global::FOX3api.ConfigPlayerPrimaryParameter)((global::FOX3api.ConfigKadaiItem)obj).primaryStat2Type;
      switch ((global::FOX3api.ConfigPlayerPrimaryParameter)val) {
      case global::FOX3api.ConfigPlayerPrimaryParameter.PASS:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.SHOOT:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.DEFENSE:
        ProtoWriter.WriteInt32(3, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL:
        ProtoWriter.WriteInt32(4, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
    // Slot 3 uses fields 19, 20 and 21.
    if (global::FOX3api.ConfigPlayerParameterDistance.SHORT != ((global::FOX3api.ConfigKadaiItem)obj).primaryStat3Distance)
    {
      ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
      global::FOX3api.ConfigPlayerParameterDistance val = (global::FOX3api.ConfigPlayerParameterDistance)((global::FOX3api.ConfigKadaiItem)obj).primaryStat3Distance;
      switch ((global::FOX3api.ConfigPlayerParameterDistance)val) {
      case global::FOX3api.ConfigPlayerParameterDistance.SHORT:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigPlayerParameterDistance.MEDIUM:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case global::FOX3api.ConfigPlayerParameterDistance.LONG:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case global::FOX3api.ConfigPlayerParameterDistance.ALL:
        ProtoWriter.WriteInt32(3, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
    // Slot 3's rarity becomes field 20 only when it is non-zero.
    if (0 != ((global::FOX3api.ConfigKadaiItem)obj).primaryStat3Rarity)
    {
      ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
      ProtoWriter.WriteInt32(((global::FOX3api.ConfigKadaiItem)obj).primaryStat3Rarity, dest);
    }
    // Slot 3's type is field 21. A value of 4 on the wire comes from PHYSICAL.
    if (global::FOX3api.ConfigPlayerPrimaryParameter.PASS != ((global::FOX3api.ConfigKadaiItem)obj).primaryStat3Type)
    {
      ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, dest);
      global::FOX3api.ConfigPlayerPrimaryParameter val = (global::FOX3api.ConfigPlayerPrimaryParameter)((global::FOX3api.ConfigKadaiItem)obj).primaryStat3Type;
      switch ((global::FOX3api.ConfigPlayerPrimaryParameter)val) {
      case global::FOX3api.ConfigPlayerPrimaryParameter.PASS:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.SHOOT:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.DEFENSE:
        ProtoWriter.WriteInt32(3, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL:
        ProtoWriter.WriteInt32(4, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
    // Slot 4 uses fields 22, 23 and 24.
    if (global::FOX3api.ConfigPlayerParameterDistance.SHORT != ((global::FOX3api.ConfigKadaiItem)obj).primaryStat4Distance)
    {
      ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
      global::FOX3api.ConfigPlayerParameterDistance val = (global::FOX3api.ConfigPlayerParameterDistance)((global::FOX3api.ConfigKadaiItem)obj).primaryStat4Distance;
      switch ((global::FOX3api.ConfigPlayerParameterDistance)val) {
      case global::FOX3api.ConfigPlayerParameterDistance.SHORT:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigPlayerParameterDistance.MEDIUM:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case global::FOX3api.ConfigPlayerParameterDistance.LONG:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case global::FOX3api.ConfigPlayerParameterDistance.ALL:
        ProtoWriter.WriteInt32(3, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
    // Slot 4's rarity becomes field 23 only when it is non-zero.
    if (0 != ((global::FOX3api.ConfigKadaiItem)obj).primaryStat4Rarity)
    {
      ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, dest);
      ProtoWriter.WriteInt32(((global::FOX3api.ConfigKadaiItem)obj).primaryStat4Rarity, dest);
    }
    // Slot 4's type is field 24.
    if (global::FOX3api.ConfigPlayerPrimaryParameter.PASS != ((global::FOX3api.ConfigKadaiItem)obj).primaryStat4Type)
    {
      ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, dest);
      global::FOX3api.ConfigPlayerPrimaryParameter val = (global::FOX3api.ConfigPlayerPrimaryParameter)((global::FOX3api.ConfigKadaiItem)obj).primaryStat4Type;
      switch ((global::FOX3api.ConfigPlayerPrimaryParameter)val) {
      case global::FOX3api.ConfigPlayerPrimaryParameter.PASS:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.SHOOT:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.DEFENSE:
        ProtoWriter.WriteInt32(3, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL:
        ProtoWriter.WriteInt32(4, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
    // Slot 5 is the last triple and uses fields 25, 26 and 27. The next field number after it, 28,
    // is taken by the item's own rarity.
    if (global::FOX3api.ConfigPlayerParameterDistance.SHORT != ((global::FOX3api.ConfigKadaiItem)obj).primaryStat5Distance)
    {
      ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, dest);
      global::FOX3api.ConfigPlayerParameterDistance val = (global::FOX3api.ConfigPlayerParameterDistance)((global::FOX3api.ConfigKadaiItem)obj).primaryStat5Distance;
      switch ((global::FOX3api.ConfigPlayerParameterDistance)val) {
      case global::FOX3api.ConfigPlayerParameterDistance.SHORT:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigPlayerParameterDistance.MEDIUM:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case global::FOX3api.ConfigPlayerParameterDistance.LONG:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case global::FOX3api.ConfigPlayerParameterDistance.ALL:
        ProtoWriter.WriteInt32(3, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
    // Slot 5's rarity becomes field 26 only when it is non-zero.
    if (0 != ((global::FOX3api.ConfigKadaiItem)obj).primaryStat5Rarity)
    {
      ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, dest);
      ProtoWriter.WriteInt32(((global::FOX3api.ConfigKadaiItem)obj).primaryStat5Rarity, dest);
    }
    // Slot 5's type is field 27. This is the fifth of the six switches that share the primary
    // parameter mapping.
    if (global::FOX3api.ConfigPlayerPrimaryParameter.PASS != ((global::FOX3api.ConfigKadaiItem)obj).primaryStat5Type)
    {
      ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.Variant, dest);
      global::FOX3api.ConfigPlayerPrimaryParameter val = (global::FOX3api.ConfigPlayerPrimaryParameter)((global::FOX3api.ConfigKadaiItem)obj).primaryStat5Type;
      switch ((global::FOX3api.ConfigPlayerPrimaryParameter)val) {
      case global::FOX3api.ConfigPlayerPrimaryParameter.PASS:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.SHOOT:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.DEFENSE:
        ProtoWriter.WriteInt32(3, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL:
        ProtoWriter.WriteInt32(4, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
    // The item-level rarity sits between the primary and sub stat groups as field 28. It is
    // omitted when zero, like every other integer field here.
    if (0 != ((global::FOX3api.ConfigKadaiItem)obj).rarity)
    {
      ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.Variant, dest);
      ProtoWriter.WriteInt32(((global::FOX3api.ConfigKadaiItem)obj).rarity, dest);
    }
    // Sub stat slots come in pairs: slot N uses field 27 + 2N for rarity and 28 + 2N for type.
    // Slot 1 therefore uses 29 and 30, and slot 4 uses 35 and 36.
    if (0 != ((global::FOX3api.ConfigKadaiItem)obj).subStat1Rarity)
    {
      ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.Variant, dest);
      ProtoWriter.WriteInt32(((global::FOX3api.ConfigKadaiItem)obj).subStat1Rarity, dest);
    }
    // Sub type fields 30, 32, 34 and 36 share the MENTAL=1, SPEED=2, LEFT_FOOT=3, RIGHT_FOOT=4 mapping, with
    // STAMINA=0 as the omitted default.
    if (global::FOX3api.ConfigPlayerSubParameter.STAMINA != ((global::FOX3api.ConfigKadaiItem)obj).subStat1Type)
    {
      // The tag for field 30 is (30 << 3) | 0 = 240. This is above 127, so the tag itself takes
      // two varint bytes before the enum value.
      ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Variant, dest);
      global::FOX3api.ConfigPlayerSubParameter val = (global::FOX3api.ConfigPlayerSubParameter)((global::FOX3api.ConfigKadaiItem)obj).subStat1Type;
      switch ((global::FOX3api.ConfigPlayerSubParameter)val) {
      case global::FOX3api.ConfigPlayerSubParameter.STAMINA:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigPlayerSubParameter.MENTAL:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case global::FOX3api.ConfigPlayerSubParameter.SPEED:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case global::FOX3api.ConfigPlayerSubParameter.LEFT_FOOT:
        ProtoWriter.WriteInt32(3, dest);
        break;
      case global::FOX3api.ConfigPlayerSubParameter.RIGHT_FOOT:
        ProtoWriter.WriteInt32(4, dest);
        break;
      default:
        // An undefined sub parameter value throws here, after field 30's header has been written.
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
    // Sub slot 2's rarity is field 31. It is written only when non-zero.
    if (0 != ((global::FOX3api.ConfigKadaiItem)obj).subStat2Rarity)
    {
      ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.Variant, dest);
      ProtoWriter.WriteInt32(((global::FOX3api.ConfigKadaiItem)obj).subStat2Rarity, dest);
    }
    // Sub slot 2's type is field 32, using the STAMINA-omitted mapping.
    if (global::FOX3api.ConfigPlayerSubParameter.STAMINA != ((global::FOX3api.ConfigKadaiItem)obj).subStat2Type)
    {
      ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.Variant, dest);
      global::FOX3api.ConfigPlayerSubParameter val = (global::FOX3api.ConfigPlayerSubParameter)((global::FOX3api.ConfigKadaiItem)obj).subStat2Type;
      switch ((global::FOX3api.ConfigPlayerSubParameter)val) {
      case global::FOX3api.ConfigPlayerSubParameter.STAMINA:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigPlayerSubParameter.MENTAL:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case global::FOX3api.ConfigPlayerSubParameter.SPEED:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case global::FOX3api.ConfigPlayerSubParameter.LEFT_FOOT:
        ProtoWriter.WriteInt32(3, dest);
        break;
      case global::FOX3api.ConfigPlayerSubParameter.RIGHT_FOOT:
        ProtoWriter.WriteInt32(4, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
    // Sub slot 3 uses fields 33 for rarity and 34 for type.
    if (0 != ((global::FOX3api.ConfigKadaiItem)obj).subStat3Rarity)
    {
      ProtoWriter.WriteFieldHeader(33, global::ProtoBuf.WireType.Variant, dest);
      ProtoWriter.WriteInt32(((global::FOX3api.ConfigKadaiItem)obj).subStat3Rarity, dest);
    }
    // Sub slot 3's type is field 34. SPEED, for example, is written as 2.
    if (global::FOX3api.ConfigPlayerSubParameter.STAMINA != ((global::FOX3api.ConfigKadaiItem)obj).subStat3Type)
    {
      ProtoWriter.WriteFieldHeader(34, global::ProtoBuf.WireType.Variant, dest);
      global::FOX3api.ConfigPlayerSubParameter val = (global::FOX3api.ConfigPlayerSubParameter)((global::FOX3api.ConfigKadaiItem)obj).subStat3Type;
      switch ((global::FOX3api.ConfigPlayerSubParameter)val) {
      case global::FOX3api.ConfigPlayerSubParameter.STAMINA:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigPlayerSubParameter.MENTAL:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case global::FOX3api.ConfigPlayerSubParameter.SPEED:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case global::FOX3api.ConfigPlayerSubParameter.LEFT_FOOT:
        ProtoWriter.WriteInt32(3, dest);
        break;
      case global::FOX3api.ConfigPlayerSubParameter.RIGHT_FOOT:
        ProtoWriter.WriteInt32(4, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
    // Sub slot 4 is the last pair and uses fields 35 and 36.
    if (0 != ((global::FOX3api.ConfigKadaiItem)obj).subStat4Rarity)
    {
      ProtoWriter.WriteFieldHeader(35, global::ProtoBuf.WireType.Variant, dest);
      ProtoWriter.WriteInt32(((global::FOX3api.ConfigKadaiItem)obj).subStat4Rarity, dest);
    }
    // Sub slot 4's type is field 36. It is the fourth switch that shares the sub parameter
    // mapping.
    if (global::FOX3api.ConfigPlayerSubParameter.STAMINA != ((global::FOX3api.ConfigKadaiItem)obj).subStat4Type)
    {
      ProtoWriter.WriteFieldHeader(36, global::ProtoBuf.WireType.Variant, dest);
      global::FOX3api.ConfigPlayerSubParameter val = (global::FOX3api.ConfigPlayerSubParameter)((global::FOX3api.ConfigKadaiItem)obj).subStat4Type;
      switch ((global::FOX3api.ConfigPlayerSubParameter)val) {
      case global::FOX3api.ConfigPlayerSubParameter.STAMINA:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigPlayerSubParameter.MENTAL:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case global::FOX3api.ConfigPlayerSubParameter.SPEED:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case global::FOX3api.ConfigPlayerSubParameter.LEFT_FOOT:
        ProtoWriter.WriteInt32(3, dest);
        break;
      case global::FOX3api.ConfigPlayerSubParameter.RIGHT_FOOT:
        ProtoWriter.WriteInt32(4, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
    // Field 37 follows the same null-skip string rule as the text fields at the top.
    if (null != ((global::FOX3api.ConfigKadaiItem)obj).target)
    {
      ProtoWriter.WriteFieldHeader(37, global::ProtoBuf.WireType.String, dest);
      ProtoWriter.WriteString(((global::FOX3api.ConfigKadaiItem)obj).target, dest);
    }
    // SELF maps to 0 and is omitted. Only OPPONENT is ever present on the wire,
    // written as 1.
    if (global::FOX3api.ConfigTargetTeam.SELF != ((global::FOX3api.ConfigKadaiItem)obj).targetTeam)
    {
      // The tag for field 38 is (38 << 3) | 0 = 304. Like field 30, it takes two varint bytes.
      ProtoWriter.WriteFieldHeader(38, global::ProtoBuf.WireType.Variant, dest);
      global::FOX3api.ConfigTargetTeam val = (global::FOX3api.ConfigTargetTeam)((global::FOX3api.ConfigKadaiItem)obj).targetTeam;
      switch ((global::FOX3api.ConfigTargetTeam)val) {
      case global::FOX3api.ConfigTargetTeam.SELF:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigTargetTeam.OPPONENT:
        ProtoWriter.WriteInt32(1, dest);
        break;
      default:
        // An out-of-range targetTeam value throws here with field 38's header already written.
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
    // trialLimit is omitted when 0. A negative limit is written as a ten-byte sign-extended
    // varint, in the same way as the rarity fields.
    if (0 != ((global::FOX3api.ConfigKadaiItem)obj).trialLimit)
    {
      ProtoWriter.WriteFieldHeader(39, global::ProtoBuf.WireType.Variant, dest);
      ProtoWriter.WriteInt32(((global::FOX3api.ConfigKadaiItem)obj).trialLimit, dest);
    }
    // triggerAction reuses the primary parameter enum and its mapping. PASS is omitted, as in
    // the stat type fields.
    if (global::FOX3api.ConfigPlayerPrimaryParameter.PASS != ((global::FOX3api.ConfigKadaiItem)obj).triggerAction)
    {
      // Field 40 is the last field written. After this block the method returns without adding any
      // terminator or length prefix of its own.
      ProtoWriter.WriteFieldHeader(40, global::ProtoBuf.WireType.Variant, dest);
      global::FOX3api.ConfigPlayerPrimaryParameter val = (global::FOX3api.ConfigPlayerPrimaryParameter)((global::FOX3api.ConfigKadaiItem)obj).triggerAction;
      switch ((global::FOX3api.ConfigPlayerPrimaryParameter)val) {
      case global::FOX3api.ConfigPlayerPrimaryParameter.PASS:
        ProtoWriter.WriteInt32(0, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.SHOOT:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.DEFENSE:
        ProtoWriter.WriteInt32(3, dest);
        break;
      case global::FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL:
        ProtoWriter.WriteInt32(4, dest);
        break;
      default:
        // An undefined triggerAction value throws here, leaving field 40's header as the last
        // bytes in dest.
        ProtoWriter.ThrowEnumException(dest, val);
        break;
      }
    }
  }
}
