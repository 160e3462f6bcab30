/*
 * Turns protobuf wire data into a ConfigKadaiItem and turns a ConfigExtraJunkPlayers into wire
 * data, as two independent static members of the partial MasterDatabaseSerializer model. Read
 * loops over field headers from a ProtoReader and dispatches each field number to one member of
 * the item. It lazily creates the item the first time anything is read, so it can either fill a
 * caller's object or build a fresh one. Write emits five integer members of the extra-junk-players
 * record as varint fields, leaving out any that equal zero. Neither member calls the other, and
 * they share no state beyond the reader or writer passed in.
 */
using ProtoBuf.Meta;
using System;

// NOTE: THIS FILE IS AUTO-GENERATED. DO NOT ATTEMPT TO MODIFY IT UNLESS YOU ARE ABLE TO RE-GENERATE EXACTLY THE SAME FILE!
#pragma warning disable CS1591, CS0612, CS0618, CS0169
public sealed partial class MasterDatabaseSerializer : global::ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Fills instance from source and returns it. If instance is non-null, fields present on the wire
  /// overwrite its members and absent ones keep their current values, so this merges into an
  /// existing object. If instance is null, a new ConfigKadaiItem is created on first need. Field
  /// numbers 1 to 40 each map to exactly one member. If a number appears twice, the later
  /// occurrence wins, because every case simply assigns again.
  /// </summary>
  private static global::FOX3api.ConfigKadaiItem Read(global::FOX3api.ConfigKadaiItem instance, ProtoBuf.ProtoReader source)
  {
    // Holds the current field number. It is reassigned on every loop pass and is only meaningful
    // inside the loop body.
    int fieldNumber;
    // ReadFieldHeader returns zero or less at the end of the current message. The loop therefore
    // reads until the record's bytes are used up, in whatever order the fields arrive, rather than
    // expecting a fixed order.
    while ((fieldNumber = source.ReadFieldHeader()) > 0)
    {

      // Each known field number either stores a value and continues to the next header, or the
      // switch is left for unknown numbers. Leaving the switch lands in the skip path below the
      // switch, so unknown fields are consumed rather than rejected.
      switch (fieldNumber)
      {
        case 1:

          // This null check opens every case. It creates the target only once a field actually
          // needs somewhere to go, and it must run before the value is stored or the assignment
          // would dereference null. After the first creation, instance is non-null and later cases
          // skip the block.
          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            // Registers the new object with source before any value is read into it. Each later
            // creation path in this method does the same, so the reader sees the object it is
            // filling no matter which field arrives first.
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Reads a length-delimited string payload for field 1.
            global::System.String x = source.ReadString();
            // A null result leaves the member's existing value untouched instead of clearing it.
            // All string fields in this method (1, 2, 3, 5, 7, 9, 10, 11 and 37) follow the same
            // rule.
            if (x != null) instance.category = x;
          }
          continue;
        case 2:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            global::System.String x = source.ReadString();
            if (x != null) instance.description = x;
          }
          continue;
        case 3:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            global::System.String x = source.ReadString();
            if (x != null) instance.dpmConditionCsv = x;
          }
          continue;
        case 4:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Field 4 is read as a single-precision float. It is a value type, so there is no null
            // check, and whatever value is read replaces the member outright.
            global::System.Single x = source.ReadSingle();
            // No range check is applied, so a probability outside 0 to 1 is stored as read.
            instance.dpmProbability = x;
          }
          continue;
        case 5:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            global::System.String x = source.ReadString();
            if (x != null) instance.dpmTriggerActionCsv = x;
          }
          continue;
        case 6:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Enums arrive as plain integers and are converted through an explicit table rather
            // than a cast. For example, 2 becomes ATTACK_PHASE and 3 becomes DEFENSE_PHASE,
            // independent of the numeric values the enum type itself declares.
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigEffectDuration x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigEffectDuration.WHOLE_MATCH;
                break;
              case 1:
                x = global::FOX3api.ConfigEffectDuration.ONE_PHASE;
                break;
              case 2:
                x = global::FOX3api.ConfigEffectDuration.ATTACK_PHASE;
                break;
              case 3:
                x = global::FOX3api.ConfigEffectDuration.DEFENSE_PHASE;
                break;
              // Any integer outside 0 to 3 is treated as invalid for this enum.
              default:
                // ThrowEnumException raises an error that names the enum type and the offending
                // number. Reading stops there, and instance keeps only the fields stored before
                // this one.
                source.ThrowEnumException(typeof(global::FOX3api.ConfigEffectDuration), @enum);
                // The compiler cannot tell that the call above never returns, so this jump gives x
                // a value on every path and lets the code compile. The same pattern ends every
                // enum switch in this method.
                goto case 0;
            }
            // Stores the converted duration, replacing any earlier value even if field 6 appeared
            // before.
            instance.effectDuration = x;
          }
          continue;
        case 7:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            global::System.String x = source.ReadString();
            if (x != null) instance.fireConditionCsv = x;
          }
          continue;
        case 8:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            global::System.Single x = source.ReadSingle();
            instance.fireProbability = x;
          }
          continue;
        case 9:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            global::System.String x = source.ReadString();
            if (x != null) instance.fireTriggerActionCsv = x;
          }
          continue;
        case 10:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            global::System.String x = source.ReadString();
            if (x != null) instance.imageName = x;
          }
          continue;
        case 11:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            global::System.String x = source.ReadString();
            if (x != null) instance.name = x;
          }
          continue;
        case 12:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Position uses its own table. GK is stored as 3, not 0, so a record that omits this
            // field does not read back as GK unless the class sets that default itself.
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigKadaiPosition x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigKadaiPosition.FW;
                break;
              case 1:
                x = global::FOX3api.ConfigKadaiPosition.MF;
                break;
              case 2:
                x = global::FOX3api.ConfigKadaiPosition.DF;
                break;
              case 3:
                x = global::FOX3api.ConfigKadaiPosition.GK;
                break;
              default:
                source.ThrowEnumException(typeof(global::FOX3api.ConfigKadaiPosition), @enum);
                goto case 0;
            }
            // Stores the position converted through the table above. For example, 1 becomes MF and
            // 2 becomes DF.
            instance.pos = x;
          }
          continue;
        case 13:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Distance uses the table 0 SHORT, 1 MEDIUM, 2 LONG, 3 ALL. The same table serves
            // every primaryStatNDistance field (13, 16, 19, 22, 25).
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigPlayerParameterDistance x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigPlayerParameterDistance.SHORT;
                break;
              case 1:
                x = global::FOX3api.ConfigPlayerParameterDistance.MEDIUM;
                break;
              case 2:
                x = global::FOX3api.ConfigPlayerParameterDistance.LONG;
                break;
              case 3:
                x = global::FOX3api.ConfigPlayerParameterDistance.ALL;
                break;
              default:
                source.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerParameterDistance), @enum);
                goto case 0;
            }
            // Fields 13, 14 and 15 form the first primary stat group, stored as distance, rarity,
            // type. Groups 2 to 5 repeat the same order at 16 to 18, 19 to 21, 22 to 24 and 25 to
            // 27.
            instance.primaryStat1Distance = x;
          }
          continue;
        case 14:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Rarity values are stored exactly as read, with no check on sign or range. This holds
            // for every Rarity field here and for rarity and trialLimit.
            global::System.Int32 x = source.ReadInt32();
            instance.primaryStat1Rarity = x;
          }
          continue;
        case 15:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Primary parameters map 0 PASS, 1 DRIBBLE, 2 SHOOT, 3 DEFENSE, 4 PHYSICAL. So 5 or
            // any negative number reaches the throwing default.
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigPlayerPrimaryParameter x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.PASS;
                break;
              case 1:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE;
                break;
              case 2:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.SHOOT;
                break;
              case 3:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.DEFENSE;
                break;
              case 4:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL;
                break;
              default:
                source.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerPrimaryParameter), @enum);
                goto case 0;
            }
            instance.primaryStat1Type = x;
          }
          continue;
        case 16:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Same distance conversion as field 13, but written to the second group. A wrong
            // target member here would silently swap stat groups, so each case's assignment line
            // is the only thing that distinguishes them.
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigPlayerParameterDistance x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigPlayerParameterDistance.SHORT;
                break;
              case 1:
                x = global::FOX3api.ConfigPlayerParameterDistance.MEDIUM;
                break;
              case 2:
                x = global::FOX3api.ConfigPlayerParameterDistance.LONG;
                break;
              case 3:
                x = global::FOX3api.ConfigPlayerParameterDistance.ALL;
                break;
              default:
                source.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerParameterDistance), @enum);
                goto case 0;
            }
            instance.primaryStat2Distance = x;
          }
          continue;
        case 17:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            global::System.Int32 x = source.ReadInt32();
            instance.primaryStat2Rarity = x;
          }
          continue;
        case 18:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Same primary-parameter conversion as field 15, stored into the second group's type.
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigPlayerPrimaryParameter x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.PASS;
                break;
              case 1:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE;
                break;
              case 2:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.SHOOT;
                break;
              case 3:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.DEFENSE;
                break;
              case 4:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL;
                break;
              default:
                source.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerPrimaryParameter), @enum);
                goto case 0;
            }
            instance.primaryStat2Type = x;
          }
          continue;
        case 19:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Third group distance, field 19, with the same 0 to 3 table.
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigPlayerParameterDistance x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigPlayerParameterDistance.SHORT;
                break;
              case 1:
                x = global::FOX3api.ConfigPlayerParameterDistance.MEDIUM;
                break;
              case 2:
                x = global::FOX3api.ConfigPlayerParameterDistance.LONG;
                break;
              case 3:
                x = global::FOX3api.ConfigPlayerParameterDistance.ALL;
                break;
              default:
                source.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerParameterDistance), @enum);
                goto case 0;
            }
            instance.primaryStat3Distance = x;
          }
          continue;
        case 20:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            global::System.Int32 x = source.ReadInt32();
            instance.primaryStat3Rarity = x;
          }
          continue;
        case 21:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Third group type, field 21. Values 0 to 4 only.
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigPlayerPrimaryParameter x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.PASS;
                break;
              case 1:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE;
                break;
              case 2:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.SHOOT;
                break;
              case 3:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.DEFENSE;
                break;
              case 4:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL;
                break;
              default:
                source.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerPrimaryParameter), @enum);
                goto case 0;
            }
            instance.primaryStat3Type = x;
          }
          continue;
        case 22:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Fourth group distance, field 22.
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigPlayerParameterDistance x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigPlayerParameterDistance.SHORT;
                break;
              case 1:
                x = global::FOX3api.ConfigPlayerParameterDistance.MEDIUM;
                break;
              case 2:
                x = global::FOX3api.ConfigPlayerParameterDistance.LONG;
                break;
              case 3:
                x = global::FOX3api.ConfigPlayerParameterDistance.ALL;
                break;
              default:
                source.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerParameterDistance), @enum);
                goto case 0;
            }
            instance.primaryStat4Distance = x;
          }
          continue;
        case 23:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            global::System.Int32 x = source.ReadInt32();
            instance.primaryStat4Rarity = x;
          }
          continue;
        case 24:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Fourth group type, field 24.
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigPlayerPrimaryParameter x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.PASS;
                break;
              case 1:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE;
                break;
              case 2:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.SHOOT;
                break;
              case 3:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.DEFENSE;
                break;
              case 4:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL;
                break;
              default:
                source.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerPrimaryParameter), @enum);
                goto case 0;
            }
            instance.primaryStat4Type = x;
          }
          continue;
        case 25:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Fifth and last primary group distance, field 25.
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigPlayerParameterDistance x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigPlayerParameterDistance.SHORT;
                break;
              case 1:
                x = global::FOX3api.ConfigPlayerParameterDistance.MEDIUM;
                break;
              case 2:
                x = global::FOX3api.ConfigPlayerParameterDistance.LONG;
                break;
              case 3:
                x = global::FOX3api.ConfigPlayerParameterDistance.ALL;
                break;
              default:
                source.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerParameterDistance), @enum);
                goto case 0;
            }
            instance.primaryStat5Distance = x;
          }
          continue;
        case 26:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            global::System.Int32 x = source.ReadInt32();
            instance.primaryStat5Rarity = x;
          }
          continue;
        case 27:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Fifth group type, field 27. After this, field 28 is the item's own rarity, separate
            // from the per-stat rarities.
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigPlayerPrimaryParameter x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.PASS;
                break;
              case 1:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE;
                break;
              case 2:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.SHOOT;
                break;
              case 3:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.DEFENSE;
                break;
              case 4:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL;
                break;
              default:
                source.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerPrimaryParameter), @enum);
                goto case 0;
            }
            instance.primaryStat5Type = x;
          }
          continue;
        case 28:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // The item-level rarity is stored as read with no range check.
            global::System.Int32 x = source.ReadInt32();
            instance.rarity = x;
          }
          continue;
        case 29:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Sub stats use fields 29 to 36 in rarity-then-type pairs, four groups in all. Unlike
            // the primary groups, they carry no distance field.
            global::System.Int32 x = source.ReadInt32();
            instance.subStat1Rarity = x;
          }
          continue;
        case 30:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Sub parameters have their own table: 0 STAMINA, 1 MENTAL, 2 SPEED, 3 LEFT_FOOT, 4
            // RIGHT_FOOT. So the number 2 means SPEED here but SHOOT in a primary stat field.
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigPlayerSubParameter x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigPlayerSubParameter.STAMINA;
                break;
              case 1:
                x = global::FOX3api.ConfigPlayerSubParameter.MENTAL;
                break;
              case 2:
                x = global::FOX3api.ConfigPlayerSubParameter.SPEED;
                break;
              case 3:
                x = global::FOX3api.ConfigPlayerSubParameter.LEFT_FOOT;
                break;
              case 4:
                x = global::FOX3api.ConfigPlayerSubParameter.RIGHT_FOOT;
                break;
              default:
                source.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerSubParameter), @enum);
                goto case 0;
            }
            instance.subStat1Type = x;
          }
          continue;
        case 31:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            global::System.Int32 x = source.ReadInt32();
            instance.subStat2Rarity = x;
          }
          continue;
        case 32:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Second sub-stat type, field 32, with the same five-value table.
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigPlayerSubParameter x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigPlayerSubParameter.STAMINA;
                break;
              case 1:
                x = global::FOX3api.ConfigPlayerSubParameter.MENTAL;
                break;
              case 2:
                x = global::FOX3api.ConfigPlayerSubParameter.SPEED;
                break;
              case 3:
                x = global::FOX3api.ConfigPlayerSubParameter.LEFT_FOOT;
                break;
              case 4:
                x = global::FOX3api.ConfigPlayerSubParameter.RIGHT_FOOT;
                break;
              default:
                source.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerSubParameter), @enum);
                goto case 0;
            }
            instance.subStat2Type = x;
          }
          continue;
        case 33:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            global::System.Int32 x = source.ReadInt32();
            instance.subStat3Rarity = x;
          }
          continue;
        case 34:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Third sub-stat type, field 34.
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigPlayerSubParameter x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigPlayerSubParameter.STAMINA;
                break;
              case 1:
                x = global::FOX3api.ConfigPlayerSubParameter.MENTAL;
                break;
              case 2:
                x = global::FOX3api.ConfigPlayerSubParameter.SPEED;
                break;
              case 3:
                x = global::FOX3api.ConfigPlayerSubParameter.LEFT_FOOT;
                break;
              case 4:
                x = global::FOX3api.ConfigPlayerSubParameter.RIGHT_FOOT;
                break;
              default:
                source.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerSubParameter), @enum);
                goto case 0;
            }
            instance.subStat3Type = x;
          }
          continue;
        case 35:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            global::System.Int32 x = source.ReadInt32();
            instance.subStat4Rarity = x;
          }
          continue;
        case 36:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Fourth and last sub-stat type, field 36.
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigPlayerSubParameter x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigPlayerSubParameter.STAMINA;
                break;
              case 1:
                x = global::FOX3api.ConfigPlayerSubParameter.MENTAL;
                break;
              case 2:
                x = global::FOX3api.ConfigPlayerSubParameter.SPEED;
                break;
              case 3:
                x = global::FOX3api.ConfigPlayerSubParameter.LEFT_FOOT;
                break;
              case 4:
                x = global::FOX3api.ConfigPlayerSubParameter.RIGHT_FOOT;
                break;
              default:
                source.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerSubParameter), @enum);
                goto case 0;
            }
            instance.subStat4Type = x;
          }
          continue;
        case 37:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Field 37 is a free string stored as read. Separately, field 38 carries the
            // enum-typed targetTeam.
            global::System.String x = source.ReadString();
            if (x != null) instance.target = x;
          }
          continue;
        case 38:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // The target team has only two stored values: 0 is SELF and 1 is OPPONENT. Any other
            // number throws.
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigTargetTeam x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigTargetTeam.SELF;
                break;
              case 1:
                x = global::FOX3api.ConfigTargetTeam.OPPONENT;
                break;
              default:
                source.ThrowEnumException(typeof(global::FOX3api.ConfigTargetTeam), @enum);
                goto case 0;
            }
            instance.targetTeam = x;
          }
          continue;
        case 39:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Field 39 is stored as a plain integer with no clamping.
            global::System.Int32 x = source.ReadInt32();
            instance.trialLimit = x;
          }
          continue;
        case 40:

          if (instance == null)
          {
            global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
          }
          {
            // Field 40 reuses the primary-parameter table, so triggerAction can hold only PASS
            // through PHYSICAL. For example, 4 becomes PHYSICAL.
            int @enum = source.ReadInt32();
            global::FOX3api.ConfigPlayerPrimaryParameter x;
            switch (@enum)
            {
              case 0:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.PASS;
                break;
              case 1:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE;
                break;
              case 2:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.SHOOT;
                break;
              case 3:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.DEFENSE;
                break;
              case 4:
                x = global::FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL;
                break;
              default:
                source.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerPrimaryParameter), @enum);
                goto case 0;
            }
            instance.triggerAction = x;
          }
          continue;
      }

      // Reached only for field numbers the switch does not handle. The object is still created
      // here, so a message made entirely of unknown fields yields an empty item rather than null.
      if (instance == null)
      {
        global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
        ProtoBuf.ProtoReader.NoteObject(obj, source);
        instance = obj;
      }


      // Consumes the unknown field's payload according to its wire type, so the next header read
      // starts at the right byte. Without this, the loop would misread the payload as a header.
      source.SkipField();
    }

    // Covers a message with no fields at all, when the loop body never ran. As a result, the
    // method never returns null, even for zero bytes of input.
    if (instance == null)
    {
      global::FOX3api.ConfigKadaiItem obj = new global::FOX3api.ConfigKadaiItem();
      ProtoBuf.ProtoReader.NoteObject(obj, source);
      instance = obj;
    }
    // Returns either the caller's object, now updated, or the one created above.
    return instance;
  }

  /// <summary>
  /// Serializes five integer members into dest as fields 1 to 5, in ascending field order. Only
  /// members with a nonzero value produce any bytes, so a record whose members are all zero writes
  /// nothing.
  /// </summary>
  private static void Write(global::FOX3api.ConfigExtraJunkPlayers obj, ProtoBuf.ProtoWriter dest)
  {
    // Rejects any object whose runtime type is a subclass, because this writer knows only these
    // five members. A null obj fails earlier, at the GetType call, with a NullReferenceException.
    if (obj.GetType() != typeof(global::FOX3api.ConfigExtraJunkPlayers)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigExtraJunkPlayers), obj.GetType());
    {
      // Each member is handled in its own block, so the local x can be reused.
      global::System.Int32 x = obj.level;
      // Zero is treated as the default and left off the wire. A reader then sees no field 1 and
      // keeps whatever level its target already holds, which matches only when that default is
      // also zero.
      if (x != default(global::System.Int32))
      {
        // The header combines the field number and wire type as (number << 3) | 0. For field 1
        // that is the single byte 0x08, so level 5 is written as 0x08 0x05.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        // WriteInt32 uses a varint. Small positive numbers take one byte, while a negative value
        // is sign-extended to the full ten-byte varint form.
        ProtoBuf.ProtoWriter.WriteInt32(x, dest);
      }
    }
    {
      global::System.Int32 x = obj.limitBreak;
      if (x != default(global::System.Int32))
      {
        // Field 2 header byte is 0x10. If level is 0 and limitBreak is 3, the whole output is 0x10
        // 0x03.
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(x, dest);
      }
    }
    {
      global::System.Int32 x = obj.playerId;
      if (x != default(global::System.Int32))
      {
        // Field 3 header byte is 0x18. A playerId of 300 needs two varint bytes, 0xAC 0x02, after
        // it.
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(x, dest);
      }
    }
    {
      global::System.Int32 x = obj.rarity;
      if (x != default(global::System.Int32))
      {
        // Field 4 header byte is 0x20, for rarity.
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(x, dest);
      }
    }
    {
      // skilLevel is read under that exact member name.
      global::System.Int32 x = obj.skilLevel;
      if (x != default(global::System.Int32))
      {
        // Field 5 header byte is 0x28. This is the last field, so the method ends with nothing
        // after it to close or flush.
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(x, dest);
      }
    }
  }
}

#pragma warning restore CS1591, CS0612, CS0618, CS0169
