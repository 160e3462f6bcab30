public sealed partial class MasterDatabaseSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Builds or fills a ConfigCaptainSkill from the reader. When obj is passed in, decoded fields
    /// are merged into that instance. Fields that are absent from the stream keep the values obj
    /// already holds. When obj is null, an instance is created lazily as soon as the first field
    /// header arrives, or after the loop if the message has no fields. Because of this the method
    /// never returns null.
    /// </summary>
    private static FOX3api.ConfigCaptainSkill Read(FOX3api.ConfigCaptainSkill obj, ProtoBuf.ProtoReader source) {
        int num;
        // ReadFieldHeader yields the next field number and returns 0 when the message ends, so the
        // loop stops there. Fields may arrive in any order. If a field number repeats, the later
        // value overwrites the earlier one.
        while ((num = source.ReadFieldHeader()) > 0) {
            string str;
            if (num == 1) {
                // Every branch repeats this lazy creation because any field can be the first one
                // seen. NoteObject registers the new instance with the reader before its fields
                // are filled, so reference tracking in protobuf-net can resolve it.
                if ((object)obj == null) {
                    FOX3api.ConfigCaptainSkill configCaptainSkill = new FOX3api.ConfigCaptainSkill();
                    ProtoBuf.ProtoReader.NoteObject((object)configCaptainSkill, source);
                    obj = configCaptainSkill;
                }
                str = source.ReadString();
                // Only a non-null string overwrites the field, so a null result leaves the
                // existing activateCondition as it was.
                if (str != null)
                    obj.activateCondition = str;
            } else if (num == 2) {
                if ((object)obj == null) {
                    FOX3api.ConfigCaptainSkill configCaptainSkill = new FOX3api.ConfigCaptainSkill();
                    ProtoBuf.ProtoReader.NoteObject((object)configCaptainSkill, source);
                    obj = configCaptainSkill;
                }
                str = source.ReadString();
                // Uses the same rule as field 1: description is replaced only by a non-null
                // string.
                if (str != null)
                    obj.description = str;
            } else if (num == 3) {
                if ((object)obj == null) {
                    FOX3api.ConfigCaptainSkill configCaptainSkill = new FOX3api.ConfigCaptainSkill();
                    ProtoBuf.ProtoReader.NoteObject((object)configCaptainSkill, source);
                    obj = configCaptainSkill;
                }
                str = source.ReadString();
                // rank follows the same null rule as the other string fields of this type.
                if (str != null)
                    obj.rank = str;
            } else if (num == 4) {
                if ((object)obj == null) {
                    FOX3api.ConfigCaptainSkill configCaptainSkill = new FOX3api.ConfigCaptainSkill();
                    ProtoBuf.ProtoReader.NoteObject((object)configCaptainSkill, source);
                    obj = configCaptainSkill;
                }
                // Field 4 is a varint read as a 32-bit signed integer and assigned directly. If it
                // appears twice, the last occurrence wins.
                int num1 = source.ReadInt32();
                obj.targetId = num1;
            } else {
                // Any field number other than 1 to 4 still creates the instance if needed. The
                // field is then skipped whole, so data added by a newer schema does not stop
                // decoding.
                if ((object)obj == null) {
                    FOX3api.ConfigCaptainSkill configCaptainSkill = new FOX3api.ConfigCaptainSkill();
                    ProtoBuf.ProtoReader.NoteObject((object)configCaptainSkill, source);
                    obj = configCaptainSkill;
                }
                source.SkipField();
            }
        }
        // Handles a message with no fields at all, where the loop body never ran. The caller still
        // receives a fresh, registered instance holding constructor defaults.
        if ((object)obj == null) {
            FOX3api.ConfigCaptainSkill configCaptainSkill = new FOX3api.ConfigCaptainSkill();
            ProtoBuf.ProtoReader.NoteObject((object)configCaptainSkill, source);
            obj = configCaptainSkill;
        }
        return obj;
    }
    /// <summary>
    /// Serialises a ConfigAppleItem in ascending field-number order. Each field is written only
    /// when it differs from its default. A zero cost and a zero gameItemId therefore produce no
    /// bytes, and on reading, the omitted field keeps whatever value the target instance starts
    /// with.
    /// </summary>
    private static void Write(FOX3api.ConfigAppleItem obj, ProtoBuf.ProtoWriter dest) {
        // The check compares exact runtime types, so an instance of any subclass is rejected
        // through ThrowUnexpectedSubtype instead of being written with this layout. obj must be
        // non-null, because GetType on a null reference throws.
        if (((object)obj).GetType() != typeof(FOX3api.ConfigAppleItem))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigAppleItem), ((object)obj).GetType());
        float num = obj.cost;
        // The float is widened to double before comparing with 0.0. Negative zero compares equal
        // and is omitted, while NaN compares unequal and is written.
        if ((double)num != 0.0) {
            // Field 1 with wire type Fixed32 gives the header byte (1 << 3) | 5 = 0x0D. The 4
            // bytes of the single-precision value follow it.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(num, dest);
        }
        int gameItemId = obj.gameItemId;
        // The last field uses an early return instead of an if block. The effect is the same: a
        // zero gameItemId writes nothing.
        if (gameItemId == 0)
            return;
        // The header for field 2 as a varint is (2 << 3) | 0 = 0x10. For example, gameItemId 300
        // is written as 0x10 0xAC 0x02. A negative value is sign-extended by protobuf to a 10-byte
        // varint.
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(gameItemId, dest);
    }
    /// <summary>
    /// Reverses the Write above: field 1 is read as a 4-byte float into cost, and field 2 as a
    /// varint into gameItemId. Lazy creation, merge into a passed-in obj, and skipping of unknown
    /// fields work as in the other Read methods.
    /// </summary>
    private static FOX3api.ConfigAppleItem Read(FOX3api.ConfigAppleItem obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if (num == 1) {
                if ((object)obj == null) {
                    FOX3api.ConfigAppleItem configAppleItem = new FOX3api.ConfigAppleItem();
                    ProtoBuf.ProtoReader.NoteObject((object)configAppleItem, source);
                    obj = configAppleItem;
                }
                // ReadSingle expects the Fixed32 encoding that Write emits for this field, so both
                // sides must agree on the float type for field 1.
                float num1 = source.ReadSingle();
                obj.cost = num1;
            } else if (num == 2) {
                if ((object)obj == null) {
                    FOX3api.ConfigAppleItem configAppleItem = new FOX3api.ConfigAppleItem();
                    ProtoBuf.ProtoReader.NoteObject((object)configAppleItem, source);
                    obj = configAppleItem;
                }
                int num1 = source.ReadInt32();
                obj.gameItemId = num1;
            } else {
                if ((object)obj == null) {
                    FOX3api.ConfigAppleItem configAppleItem = new FOX3api.ConfigAppleItem();
                    ProtoBuf.ProtoReader.NoteObject((object)configAppleItem, source);
                    obj = configAppleItem;
                }
                source.SkipField();
            }
        }
        if ((object)obj == null) {
            FOX3api.ConfigAppleItem configAppleItem = new FOX3api.ConfigAppleItem();
            ProtoBuf.ProtoReader.NoteObject((object)configAppleItem, source);
            obj = configAppleItem;
        }
        return obj;
    }
    /// <summary>
    /// ConfigChallengePower has a single field. When full is 0, the method writes nothing at all,
    /// and the message is empty. Reading it back then produces an instance that still holds its
    /// constructor defaults.
    /// </summary>
    private static void Write(FOX3api.ConfigChallengePower obj, ProtoBuf.ProtoWriter dest) {
        // Uses the same exact-type guard as the other writers: subclasses are refused and a null
        // obj throws.
        if (((object)obj).GetType() != typeof(FOX3api.ConfigChallengePower))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigChallengePower), ((object)obj).GetType());
        int full = obj.full;
        if (full == 0)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(full, dest);
    }
    /// <summary>
    /// Accepts only field 1, a varint stored into full. Every other field is skipped, and an empty
    /// message still yields a new instance.
    /// </summary>
    private static FOX3api.ConfigChallengePower Read(FOX3api.ConfigChallengePower obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if (num == 1) {
                if ((object)obj == null) {
                    FOX3api.ConfigChallengePower configChallengePower = new FOX3api.ConfigChallengePower();
                    ProtoBuf.ProtoReader.NoteObject((object)configChallengePower, source);
                    obj = configChallengePower;
                }
                int num1 = source.ReadInt32();
                obj.full = num1;
            } else {
                if ((object)obj == null) {
                    FOX3api.ConfigChallengePower configChallengePower = new FOX3api.ConfigChallengePower();
                    ProtoBuf.ProtoReader.NoteObject((object)configChallengePower, source);
                    obj = configChallengePower;
                }
                source.SkipField();
            }
        }
        if ((object)obj == null) {
            FOX3api.ConfigChallengePower configChallengePower = new FOX3api.ConfigChallengePower();
            ProtoBuf.ProtoReader.NoteObject((object)configChallengePower, source);
            obj = configChallengePower;
        }
        return obj;
    }
    /// <summary>
    /// Writes countLimit as varint field 1. It then writes the ConfigEffectDuration enum as varint
    /// field 2, using its numeric value. Only the members 0 to 3 have an encoding, and any other
    /// enum value is refused instead of written.
    /// </summary>
    private static void Write(FOX3api.ConfigGroupKadaiLimit obj, ProtoBuf.ProtoWriter dest) {
        if (((object)obj).GetType() != typeof(FOX3api.ConfigGroupKadaiLimit))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigGroupKadaiLimit), ((object)obj).GetType());
        int countLimit = obj.countLimit;
        if (countLimit != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(countLimit, dest);
        }
        FOX3api.ConfigEffectDuration type = obj.type;
        // An enum equal to 0 counts as the default and is omitted, in the same way as a zero
        // integer.
        if (type == (FOX3api.ConfigEffectDuration)0)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        FOX3api.ConfigEffectDuration configEffectDuration = type;
        // Maps each known member explicitly to its wire number instead of casting. For example,
        // member 2 is written as 0x10 0x02. A value cast in from outside the listed range never
        // reaches the wire as a raw number.
        if (configEffectDuration == (FOX3api.ConfigEffectDuration)0) {
            ProtoBuf.ProtoWriter.WriteInt32(0, dest);
        } else if (configEffectDuration == (FOX3api.ConfigEffectDuration)1) {
            ProtoBuf.ProtoWriter.WriteInt32(1, dest);
        } else if (configEffectDuration == (FOX3api.ConfigEffectDuration)2) {
            ProtoBuf.ProtoWriter.WriteInt32(2, dest);
        } else if (configEffectDuration == (FOX3api.ConfigEffectDuration)3) {
            ProtoBuf.ProtoWriter.WriteInt32(3, dest);
        } else {
            // Used for any enum value other than 0 to 3. By this point the field header for field
            // 2 has already been written to dest.
            ProtoBuf.ProtoWriter.ThrowEnumException(dest, (object)configEffectDuration);
        }
    }
    /// <summary>
    /// Decodes ConfigGroupKadaiLimit. Field 2 is checked against the four known enum numbers before
    /// it is stored in type.
    /// </summary>
    private static FOX3api.ConfigGroupKadaiLimit Read(FOX3api.ConfigGroupKadaiLimit obj, ProtoBuf.ProtoReader source) {
        // Declared once outside the loop and starts at the enum default, so it always holds a
        // defined value when assigned below.
        FOX3api.ConfigEffectDuration configEffectDuration = default(FOX3api.ConfigEffectDuration);
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            int num1;
            if (num == 1) {
                if ((object)obj == null) {
                    FOX3api.ConfigGroupKadaiLimit configGroupKadaiLimit = new FOX3api.ConfigGroupKadaiLimit();
                    ProtoBuf.ProtoReader.NoteObject((object)configGroupKadaiLimit, source);
                    obj = configGroupKadaiLimit;
                }
                num1 = source.ReadInt32();
                obj.countLimit = num1;
            } else if (num == 2) {
                if ((object)obj == null) {
                    FOX3api.ConfigGroupKadaiLimit configGroupKadaiLimit = new FOX3api.ConfigGroupKadaiLimit();
                    ProtoBuf.ProtoReader.NoteObject((object)configGroupKadaiLimit, source);
                    obj = configGroupKadaiLimit;
                }
                num1 = source.ReadInt32();
                // Converts the raw wire integer back into the enum. For example, 3 becomes member
                // 3, while 7 falls to the default case and is reported through ThrowEnumException
                // with the enum type and the offending number.
                switch (num1) {
                    case 0:
                        configEffectDuration = (FOX3api.ConfigEffectDuration)0;
                        break;
                    case 1:
                        configEffectDuration = (FOX3api.ConfigEffectDuration)1;
                        break;
                    case 2:
                        configEffectDuration = (FOX3api.ConfigEffectDuration)2;
                        break;
                    case 3:
                        configEffectDuration = (FOX3api.ConfigEffectDuration)3;
                        break;
                    default:
                        source.ThrowEnumException(typeof(FOX3api.ConfigEffectDuration), num1);
                        break;
                }
                FOX3api.ConfigEffectDuration configEffectDuration1 = configEffectDuration;
                // type is assigned only after the switch, so it receives either the newly matched
                // member or the value held in the local.
                obj.type = configEffectDuration1;
            } else {
                if ((object)obj == null) {
                    FOX3api.ConfigGroupKadaiLimit configGroupKadaiLimit = new FOX3api.ConfigGroupKadaiLimit();
                    ProtoBuf.ProtoReader.NoteObject((object)configGroupKadaiLimit, source);
                    obj = configGroupKadaiLimit;
                }
                source.SkipField();
            }
        }
        if ((object)obj == null) {
            FOX3api.ConfigGroupKadaiLimit configGroupKadaiLimit = new FOX3api.ConfigGroupKadaiLimit();
            ProtoBuf.ProtoReader.NoteObject((object)configGroupKadaiLimit, source);
            obj = configGroupKadaiLimit;
        }
        return obj;
    }
    /// <summary>
    /// Writes the five ConfigKadaiXP counters as varint fields 1 to 5, in the fixed order
    /// drawMatch, failedAction, lossMatch, succesfulAction, winMatch. Each zero counter is left
    /// out, so an all-zero object serialises to no bytes.
    /// </summary>
    private static void Write(FOX3api.ConfigKadaiXP obj, ProtoBuf.ProtoWriter dest) {
        if (((object)obj).GetType() != typeof(FOX3api.ConfigKadaiXP))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigKadaiXP), ((object)obj).GetType());
        int drawMatch = obj.drawMatch;
        if (drawMatch != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(drawMatch, dest);
        }
        int failedAction = obj.failedAction;
        if (failedAction != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(failedAction, dest);
        }
        int lossMatch = obj.lossMatch;
        if (lossMatch != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(lossMatch, dest);
        }
        // succesfulAction is spelled as the member is declared, and it maps to field 4.
        int succesfulAction = obj.succesfulAction;
        if (succesfulAction != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(succesfulAction, dest);
        }
        int winMatch = obj.winMatch;
        // winMatch is last, so a zero here simply ends the method, while the earlier non-zero
        // fields have already been written.
        if (winMatch == 0)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(winMatch, dest);
    }
    /// <summary>
    /// Each of fields 1 to 5 is read as a 32-bit varint into its matching counter. Counters whose
    /// fields are missing keep their existing values. For example, a stream with only 0x28 0x0A
    /// sets winMatch to 10 and leaves the other four untouched.
    /// </summary>
    private static FOX3api.ConfigKadaiXP Read(FOX3api.ConfigKadaiXP obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            int num1;
            if (num == 1) {
                if ((object)obj == null) {
                    FOX3api.ConfigKadaiXP configKadaiXp = new FOX3api.ConfigKadaiXP();
                    ProtoBuf.ProtoReader.NoteObject((object)configKadaiXp, source);
                    obj = configKadaiXp;
                }
                num1 = source.ReadInt32();
                obj.drawMatch = num1;
            } else if (num == 2) {
                if ((object)obj == null) {
                    FOX3api.ConfigKadaiXP configKadaiXp = new FOX3api.ConfigKadaiXP();
                    ProtoBuf.ProtoReader.NoteObject((object)configKadaiXp, source);
                    obj = configKadaiXp;
                }
                num1 = source.ReadInt32();
                obj.failedAction = num1;
            } else if (num == 3) {
                if ((object)obj == null) {
                    FOX3api.ConfigKadaiXP configKadaiXp = new FOX3api.ConfigKadaiXP();
                    ProtoBuf.ProtoReader.NoteObject((object)configKadaiXp, source);
                    obj = configKadaiXp;
                }
                num1 = source.ReadInt32();
                obj.lossMatch = num1;
            } else if (num == 4) {
                if ((object)obj == null) {
                    FOX3api.ConfigKadaiXP configKadaiXp = new FOX3api.ConfigKadaiXP();
                    ProtoBuf.ProtoReader.NoteObject((object)configKadaiXp, source);
                    obj = configKadaiXp;
                }
                num1 = source.ReadInt32();
                obj.succesfulAction = num1;
            } else if (num == 5) {
                if ((object)obj == null) {
                    FOX3api.ConfigKadaiXP configKadaiXp = new FOX3api.ConfigKadaiXP();
                    ProtoBuf.ProtoReader.NoteObject((object)configKadaiXp, source);
                    obj = configKadaiXp;
                }
                num1 = source.ReadInt32();
                obj.winMatch = num1;
            } else {
                if ((object)obj == null) {
                    FOX3api.ConfigKadaiXP configKadaiXp = new FOX3api.ConfigKadaiXP();
                    ProtoBuf.ProtoReader.NoteObject((object)configKadaiXp, source);
                    obj = configKadaiXp;
                }
                source.SkipField();
            }
        }
        if ((object)obj == null) {
            FOX3api.ConfigKadaiXP configKadaiXp = new FOX3api.ConfigKadaiXP();
            ProtoBuf.ProtoReader.NoteObject((object)configKadaiXp, source);
            obj = configKadaiXp;
        }
        return obj;
    }
    /// <summary>
    /// Writes draw, loss and win as varint fields 1, 2 and 3, skipping each one that is zero. With
    /// draw 0, loss 2 and win 5, the output is 0x10 0x02 0x18 0x05.
    /// </summary>
    private static void Write(FOX3api.ConfigDefaultMatchExperience obj, ProtoBuf.ProtoWriter dest) {
        if (((object)obj).GetType() != typeof(FOX3api.ConfigDefaultMatchExperience))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigDefaultMatchExperience), ((object)obj).GetType());
        int draw = obj.draw;
        if (draw != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(draw, dest);
        }
        int loss = obj.loss;
        if (loss != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(loss, dest);
        }
        int win = obj.win;
        if (win == 0)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(win, dest);
    }
    /// <summary>
    /// Reads fields 1 to 3 into draw, loss and win, and skips every other field number. Since Write
    /// omits zeros, a missing field here usually means the value was 0 when written.
    /// </summary>
    private static FOX3api.ConfigDefaultMatchExperience Read(FOX3api.ConfigDefaultMatchExperience obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            int num1;
            if (num == 1) {
                if ((object)obj == null) {
                    FOX3api.ConfigDefaultMatchExperience defaultMatchExperience = new FOX3api.ConfigDefaultMatchExperience();
                    ProtoBuf.ProtoReader.NoteObject((object)defaultMatchExperience, source);
                    obj = defaultMatchExperience;
                }
                num1 = source.ReadInt32();
                obj.draw = num1;
            } else if (num == 2) {
                if ((object)obj == null) {
                    FOX3api.ConfigDefaultMatchExperience defaultMatchExperience = new FOX3api.ConfigDefaultMatchExperience();
                    ProtoBuf.ProtoReader.NoteObject((object)defaultMatchExperience, source);
                    obj = defaultMatchExperience;
                }
                num1 = source.ReadInt32();
                obj.loss = num1;
            } else if (num == 3) {
                if ((object)obj == null) {
                    FOX3api.ConfigDefaultMatchExperience defaultMatchExperience = new FOX3api.ConfigDefaultMatchExperience();
                    ProtoBuf.ProtoReader.NoteObject((object)defaultMatchExperience, source);
                    obj = defaultMatchExperience;
                }
                num1 = source.ReadInt32();
                obj.win = num1;
            } else {
                if ((object)obj == null) {
                    FOX3api.ConfigDefaultMatchExperience defaultMatchExperience = new FOX3api.ConfigDefaultMatchExperience();
                    ProtoBuf.ProtoReader.NoteObject((object)defaultMatchExperience, source);
                    obj = defaultMatchExperience;
                }
                source.SkipField();
            }
        }
        if ((object)obj == null) {
            FOX3api.ConfigDefaultMatchExperience defaultMatchExperience = new FOX3api.ConfigDefaultMatchExperience();
            ProtoBuf.ProtoReader.NoteObject((object)defaultMatchExperience, source);
            obj = defaultMatchExperience;
        }
        return obj;
    }
    /// <summary>
    /// Writes the string squaresIdsList as a length-delimited field 1, with header byte (1 &lt;&lt;
    /// 3) | 2 = 0x0A. It then writes y as varint field 2. A null string and a zero y are both
    /// omitted.
    /// </summary>
    private static void Write(FOX3api.ConfigFieldSquares obj, ProtoBuf.ProtoWriter dest) {
        if (((object)obj).GetType() != typeof(FOX3api.ConfigFieldSquares))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigFieldSquares), ((object)obj).GetType());
        string squaresIdsList = obj.squaresIdsList;
        // Only a null reference is skipped. Any non-null string is written with its length prefix,
        // so the reader can tell a present string from a missing one.
        if (squaresIdsList != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(squaresIdsList, dest);
        }
        int num = obj.y;
        if (num == 0)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    }
    /// <summary>
    /// Field 1 is read as a string and stored only when non-null. Field 2 is read as a varint into
    /// y, and unknown fields are skipped.
    /// </summary>
    private static FOX3api.ConfigFieldSquares Read(FOX3api.ConfigFieldSquares obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            string str;
            if (num == 1) {
                if ((object)obj == null) {
                    FOX3api.ConfigFieldSquares configFieldSquares = new FOX3api.ConfigFieldSquares();
                    ProtoBuf.ProtoReader.NoteObject((object)configFieldSquares, source);
                    obj = configFieldSquares;
                }
                str = source.ReadString();
                if (str != null)
                    obj.squaresIdsList = str;
            } else if (num == 2) {
                if ((object)obj == null) {
                    FOX3api.ConfigFieldSquares configFieldSquares = new FOX3api.ConfigFieldSquares();
                    ProtoBuf.ProtoReader.NoteObject((object)configFieldSquares, source);
                    obj = configFieldSquares;
                }
                int num1 = source.ReadInt32();
                obj.y = num1;
            } else {
                if ((object)obj == null) {
                    FOX3api.ConfigFieldSquares configFieldSquares = new FOX3api.ConfigFieldSquares();
                    ProtoBuf.ProtoReader.NoteObject((object)configFieldSquares, source);
                    obj = configFieldSquares;
                }
                source.SkipField();
            }
        }
        if ((object)obj == null) {
            FOX3api.ConfigFieldSquares configFieldSquares = new FOX3api.ConfigFieldSquares();
            ProtoBuf.ProtoReader.NoteObject((object)configFieldSquares, source);
            obj = configFieldSquares;
        }
        return obj;
    }
    /// <summary>
    /// Writes ConfigLimitBreak as three varint integers (fields 1 to 3) followed by the string
    /// emblemRank as field 4. Zero integers and a null string are omitted, and the output always
    /// follows ascending field numbers.
    /// </summary>
    private static void Write(FOX3api.ConfigLimitBreak obj, ProtoBuf.ProtoWriter dest) {
        if (((object)obj).GetType() != typeof(FOX3api.ConfigLimitBreak))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigLimitBreak), ((object)obj).GetType());
        int abilityPoints = obj.abilityPoints;
        if (abilityPoints != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(abilityPoints, dest);
        }
        int count = obj.count;
        if (count != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(count, dest);
        }
        int emblemCount = obj.emblemCount;
        if (emblemCount != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(emblemCount, dest);
        }
        string emblemRank = obj.emblemRank;
        // A null emblemRank ends the write here. Field 4 is the last one, so nothing after it is
        // lost.
        if (emblemRank == null)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(emblemRank, dest);
    }
    /// <summary>
    /// Mixes varint and string fields. The integers are assigned unconditionally, while emblemRank
    /// is replaced only by a non-null string, so a string already held by a passed-in obj survives
    /// a null result.
    /// </summary>
    private static FOX3api.ConfigLimitBreak Read(FOX3api.ConfigLimitBreak obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            int num1;
            if (num == 1) {
                if ((object)obj == null) {
                    FOX3api.ConfigLimitBreak configLimitBreak = new FOX3api.ConfigLimitBreak();
                    ProtoBuf.ProtoReader.NoteObject((object)configLimitBreak, source);
                    obj = configLimitBreak;
                }
                num1 = source.ReadInt32();
                obj.abilityPoints = num1;
            } else if (num == 2) {
                if ((object)obj == null) {
                    FOX3api.ConfigLimitBreak configLimitBreak = new FOX3api.ConfigLimitBreak();
                    ProtoBuf.ProtoReader.NoteObject((object)configLimitBreak, source);
                    obj = configLimitBreak;
                }
                num1 = source.ReadInt32();
                obj.count = num1;
            } else if (num == 3) {
                if ((object)obj == null) {
                    FOX3api.ConfigLimitBreak configLimitBreak = new FOX3api.ConfigLimitBreak();
                    ProtoBuf.ProtoReader.NoteObject((object)configLimitBreak, source);
                    obj = configLimitBreak;
                }
                num1 = source.ReadInt32();
                obj.emblemCount = num1;
            } else if (num == 4) {
                if ((object)obj == null) {
                    FOX3api.ConfigLimitBreak configLimitBreak = new FOX3api.ConfigLimitBreak();
                    ProtoBuf.ProtoReader.NoteObject((object)configLimitBreak, source);
                    obj = configLimitBreak;
                }
                string str = source.ReadString();
                if (str != null)
                    obj.emblemRank = str;
            } else {
                if ((object)obj == null) {
                    FOX3api.ConfigLimitBreak configLimitBreak = new FOX3api.ConfigLimitBreak();
                    ProtoBuf.ProtoReader.NoteObject((object)configLimitBreak, source);
                    obj = configLimitBreak;
                }
                source.SkipField();
            }
        }
        if ((object)obj == null) {
            FOX3api.ConfigLimitBreak configLimitBreak = new FOX3api.ConfigLimitBreak();
            ProtoBuf.ProtoReader.NoteObject((object)configLimitBreak, source);
            obj = configLimitBreak;
        }
        return obj;
    }
    /// <summary>
    /// Writes playerParamsEffect as varint field 1 and superSuccessPercentage as Fixed32 field 2,
    /// with header byte (2 &lt;&lt; 3) | 5 = 0x15. The float field always takes 4 payload bytes
    /// when present.
    /// </summary>
    private static void Write(FOX3api.ConfigLimitBreakCoefficient obj, ProtoBuf.ProtoWriter dest) {
        if (((object)obj).GetType() != typeof(FOX3api.ConfigLimitBreakCoefficient))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigLimitBreakCoefficient), ((object)obj).GetType());
        int playerParamsEffect = obj.playerParamsEffect;
        if (playerParamsEffect != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(playerParamsEffect, dest);
        }
        float num = obj.superSuccessPercentage;
        // A percentage of 0.0 or negative zero is omitted. Any other value, including NaN, is
        // written.
        if ((double)num == 0.0)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(num, dest);
    }
    /// <summary>
    /// Field 1 is read as an integer and field 2 as a single-precision float. Reading field 2 with
    /// ReadSingle matches the Fixed32 encoding used by the Write method above.
    /// </summary>
    private static FOX3api.ConfigLimitBreakCoefficient Read(FOX3api.ConfigLimitBreakCoefficient obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if (num == 1) {
                if ((object)obj == null) {
                    FOX3api.ConfigLimitBreakCoefficient limitBreakCoefficient = new FOX3api.ConfigLimitBreakCoefficient();
                    ProtoBuf.ProtoReader.NoteObject((object)limitBreakCoefficient, source);
                    obj = limitBreakCoefficient;
                }
                int num1 = source.ReadInt32();
                obj.playerParamsEffect = num1;
            } else if (num == 2) {
                if ((object)obj == null) {
                    FOX3api.ConfigLimitBreakCoefficient limitBreakCoefficient = new FOX3api.ConfigLimitBreakCoefficient();
                    ProtoBuf.ProtoReader.NoteObject((object)limitBreakCoefficient, source);
                    obj = limitBreakCoefficient;
                }
                float num1 = source.ReadSingle();
                obj.superSuccessPercentage = num1;
            } else {
                if ((object)obj == null) {
                    FOX3api.ConfigLimitBreakCoefficient limitBreakCoefficient = new FOX3api.ConfigLimitBreakCoefficient();
                    ProtoBuf.ProtoReader.NoteObject((object)limitBreakCoefficient, source);
                    obj = limitBreakCoefficient;
                }
                source.SkipField();
            }
        }
        if ((object)obj == null) {
            FOX3api.ConfigLimitBreakCoefficient limitBreakCoefficient = new FOX3api.ConfigLimitBreakCoefficient();
            ProtoBuf.ProtoReader.NoteObject((object)limitBreakCoefficient, source);
            obj = limitBreakCoefficient;
        }
        return obj;
    }
    /// <summary>
    /// Writes coefficient and grade as varint fields 1 and 2, each omitted when zero. With
    /// coefficient 3 and grade 1, the output is 0x08 0x03 0x10 0x01.
    /// </summary>
    private static void Write(FOX3api.ConfigRebirthCostGradeCoefficient obj, ProtoBuf.ProtoWriter dest) {
        if (((object)obj).GetType() != typeof(FOX3api.ConfigRebirthCostGradeCoefficient))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigRebirthCostGradeCoefficient), ((object)obj).GetType());
        int coefficient = obj.coefficient;
        if (coefficient != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(coefficient, dest);
        }
        int grade = obj.grade;
        if (grade == 0)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(grade, dest);
    }
    /// <summary>
    /// Reads coefficient from field 1 and grade from field 2, both as 32-bit integers. Other fields
    /// are skipped, and a fresh instance is created when obj is null.
    /// </summary>
    private static FOX3api.ConfigRebirthCostGradeCoefficient Read(FOX3api.ConfigRebirthCostGradeCoefficient obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            int num1;
            if (num == 1) {
                if ((object)obj == null) {
                    FOX3api.ConfigRebirthCostGradeCoefficient costGradeCoefficient = new FOX3api.ConfigRebirthCostGradeCoefficient();
                    ProtoBuf.ProtoReader.NoteObject((object)costGradeCoefficient, source);
                    obj = costGradeCoefficient;
                }
                num1 = source.ReadInt32();
                obj.coefficient = num1;
            } else if (num == 2) {
                if ((object)obj == null) {
                    FOX3api.ConfigRebirthCostGradeCoefficient costGradeCoefficient = new FOX3api.ConfigRebirthCostGradeCoefficient();
                    ProtoBuf.ProtoReader.NoteObject((object)costGradeCoefficient, source);
                    obj = costGradeCoefficient;
                }
                num1 = source.ReadInt32();
                obj.grade = num1;
            } else {
                if ((object)obj == null) {
                    FOX3api.ConfigRebirthCostGradeCoefficient costGradeCoefficient = new FOX3api.ConfigRebirthCostGradeCoefficient();
                    ProtoBuf.ProtoReader.NoteObject((object)costGradeCoefficient, source);
                    obj = costGradeCoefficient;
                }
                source.SkipField();
            }
        }
        if ((object)obj == null) {
            FOX3api.ConfigRebirthCostGradeCoefficient costGradeCoefficient = new FOX3api.ConfigRebirthCostGradeCoefficient();
            ProtoBuf.ProtoReader.NoteObject((object)costGradeCoefficient, source);
            obj = costGradeCoefficient;
        }
        return obj;
    }
    /// <summary>
    /// Has the same layout as the grade variant, but field 2 holds stars instead of grade. Both
    /// fields are varints and are omitted when zero.
    /// </summary>
    private static void Write(FOX3api.ConfigRebirthCostStarsCoefficient obj, ProtoBuf.ProtoWriter dest) {
        if (((object)obj).GetType() != typeof(FOX3api.ConfigRebirthCostStarsCoefficient))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigRebirthCostStarsCoefficient), ((object)obj).GetType());
        int coefficient = obj.coefficient;
        if (coefficient != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(coefficient, dest);
        }
        int stars = obj.stars;
        if (stars == 0)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(stars, dest);
    }
    /// <summary>
    /// Reads coefficient and stars from fields 1 and 2. A missing field leaves the target's current
    /// value, so merging into an existing obj updates only the fields that were sent.
    /// </summary>
    private static FOX3api.ConfigRebirthCostStarsCoefficient Read(FOX3api.ConfigRebirthCostStarsCoefficient obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            int num1;
            if (num == 1) {
                if ((object)obj == null) {
                    FOX3api.ConfigRebirthCostStarsCoefficient costStarsCoefficient = new FOX3api.ConfigRebirthCostStarsCoefficient();
                    ProtoBuf.ProtoReader.NoteObject((object)costStarsCoefficient, source);
                    obj = costStarsCoefficient;
                }
                num1 = source.ReadInt32();
                obj.coefficient = num1;
            } else if (num == 2) {
                if ((object)obj == null) {
                    FOX3api.ConfigRebirthCostStarsCoefficient costStarsCoefficient = new FOX3api.ConfigRebirthCostStarsCoefficient();
                    ProtoBuf.ProtoReader.NoteObject((object)costStarsCoefficient, source);
                    obj = costStarsCoefficient;
                }
                num1 = source.ReadInt32();
                obj.stars = num1;
            } else {
                if ((object)obj == null) {
                    FOX3api.ConfigRebirthCostStarsCoefficient costStarsCoefficient = new FOX3api.ConfigRebirthCostStarsCoefficient();
                    ProtoBuf.ProtoReader.NoteObject((object)costStarsCoefficient, source);
                    obj = costStarsCoefficient;
                }
                source.SkipField();
            }
        }
        if ((object)obj == null) {
            FOX3api.ConfigRebirthCostStarsCoefficient costStarsCoefficient = new FOX3api.ConfigRebirthCostStarsCoefficient();
            ProtoBuf.ProtoReader.NoteObject((object)costStarsCoefficient, source);
            obj = costStarsCoefficient;
        }
        return obj;
    }
    /// <summary>
    /// Here coefficient is a float written as Fixed32 field 1, unlike the integer coefficient of
    /// the two cost types, which uses a varint on the same field number. grade follows as varint
    /// field 2.
    /// </summary>
    private static void Write(FOX3api.ConfigRebirthEffect obj, ProtoBuf.ProtoWriter dest) {
        if (((object)obj).GetType() != typeof(FOX3api.ConfigRebirthEffect))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigRebirthEffect), ((object)obj).GetType());
        float coefficient = obj.coefficient;
        // A float coefficient of 0.0 or negative zero is left out, while NaN and every non-zero
        // value are written as 4 bytes.
        if ((double)coefficient != 0.0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(coefficient, dest);
        }
        int grade = obj.grade;
        // A zero grade ends the method without writing field 2, which matches how the other
        // writers treat their last field.
        if (grade == 0)
            return;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(grade, dest);
    }
}
