/*
 * Decodes one player configuration record from a protobuf-net reader into a FOX3api.ConfigPlayer,
 * as part of the master database's TypeModel. Read loops over field headers, and a switch on each
 * field number creates the object if needed, reads one value with the matching ProtoReader call
 * and stores it in the member tied to that number. Integers and booleans are stored as read, and
 * strings are stored whenever they are non-null. Enum fields go through explicit number-to-member
 * tables that throw on any other number. Four enum locals declared before the loop carry each
 * decoded kind from the inner switch to its assignment, and the default case skips field numbers
 * it does not know.
 */
using ProtoBuf.Meta;

/// <summary>
/// Serialization model for the master database. The reader below decodes ConfigPlayer records field
/// by field from a protobuf-net ProtoReader.
/// </summary>
public sealed partial class MasterDatabaseSerializer : TypeModel
{

    /// <summary>
    /// Reads one ConfigPlayer message and merges it into value. A non-null value is updated in
    /// place, so members whose fields are absent from the stream keep what they already held. A
    /// null value is replaced by a new instance when the first field header arrives. Fields may
    /// come in any order, and a field that appears twice keeps the later value.
    /// </summary>
    private static FOX3api.ConfigPlayer Read(FOX3api.ConfigPlayer value, ProtoBuf.ProtoReader source)
    {
        // These four locals are reused by every enum field of their type. Each starts at the
        // enum's default, and it is either overwritten by the switch or the read throws before the
        // value is stored.
        FOX3api.ConfigPlayerPrimaryParameter tmp11 = default(FOX3api.ConfigPlayerPrimaryParameter);
        // tmp12 is written only by field 47 and read only by the performanceFoot assignment, so
        // unlike tmp11 it never carries a kind from one field to another.
        FOX3api.ConfigPerformanceFoot tmp12 = default(FOX3api.ConfigPerformanceFoot);
        // tmp13 likewise belongs to field 50 alone and feeds only playerItemType.
        FOX3api.ConfigPlayerItemType tmp13 = default(FOX3api.ConfigPlayerItemType);
        // tmp14 is shared by the five sub parameter kind fields 62, 65, 68, 71 and 74, in the same
        // way tmp11 is shared by the primary parameter slots.
        FOX3api.ConfigPlayerSubParameter tmp14 = default(FOX3api.ConfigPlayerSubParameter);
        // Declared outside the loop so the while condition can assign and test it in one
        // expression. Inside the switch it names the field whose payload has not yet been read,
        // and each case reads exactly one value or skips it, which leaves the reader at the next
        // header.
        int fieldNumber;
        // ReadFieldHeader returns zero at the end of this message, which ends the loop. Each case
        // number is the field number stored in the data file, so existing numbers must stay fixed.
        // Changing one makes old files load into the wrong member, or be skipped.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // Every case ends in break because C# does not allow one switch section to fall into
            // the next. A new member needs its own case with a number not used by any existing
            // case or by data already written.
            switch(fieldNumber)
            {
                // Field numbers follow the alphabetical order of the member names, from
                // autogenerateGroup at 1 to weight at 79.
                case 1:
                    // NoteObject registers the new instance with the reader as soon as it exists,
                    // before the field's value is read. Every case repeats this lazy creation, so
                    // whichever field arrives first creates the object, and it is created only
                    // once per call.
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // If field 1 never appears, autogenerateGroup keeps whatever it held: the
                    // caller's value on a reused instance, or the type's default on a fresh one.
                    value.autogenerateGroup = source.ReadInt32();
                    break;
                case 2:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Each string local is named after its field number because every switch
                    // section shares one declaration space, so two sections cannot both declare
                    // the same name.
                    string tmp2 = source.ReadString();
                    // A null string leaves the member's previous value in place. Any non-null
                    // string, including a zero-length one, replaces it. Every string field below
                    // uses the same guard.
                    if (tmp2 != null)
                        value.bgPhotoVersion = tmp2;
                    break;
                case 3:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string tmp3 = source.ReadString();
                    if (tmp3 != null)
                        value.birthday = tmp3;
                    break;
                case 4:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string tmp4 = source.ReadString();
                    if (tmp4 != null)
                        value.bodyTexture = tmp4;
                    break;
                case 5:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string tmp5 = source.ReadString();
                    if (tmp5 != null)
                        value.captainSkillId = tmp5;
                    break;
                case 6:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string tmp6 = source.ReadString();
                    if (tmp6 != null)
                        value.description = tmp6;
                    break;
                case 7:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // fifaId is stored as read. An explicit zero in the stream overwrites the
                    // member, while an absent field 7 leaves it untouched.
                    value.fifaId = source.ReadInt32();
                    break;
                case 8:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // growthType is a plain integer with no mapping table, so unlike the enum
                    // fields from 32 onward, any stored number is accepted without a check.
                    value.growthType = source.ReadInt32();
                    break;
                case 9:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string tmp9 = source.ReadString();
                    if (tmp9 != null)
                        value.hairColor = tmp9;
                    break;
                case 10:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string tmp10 = source.ReadString();
                    if (tmp10 != null)
                        value.hairModel = tmp10;
                    break;
                case 11:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // The suffix keeps this name apart from the method-level enum local tmp11,
                    // which C# would not let a nested local share. tmp13_13 and tmp14_14 below
                    // follow the same pattern.
                    string tmp11_11 = source.ReadString();
                    if (tmp11_11 != null)
                        value.hairTexture = tmp11_11;
                    break;
                case 12:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // ReadBoolean decodes the field's stored number as a flag. The same call reads
                    // isRateUp, isUnique, limited and nationalTeam.
                    value.hasPicture = source.ReadBoolean();
                    break;
                case 13:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string tmp13_13 = source.ReadString();
                    if (tmp13_13 != null)
                        value.headModel = tmp13_13;
                    break;
                case 14:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string tmp14_14 = source.ReadString();
                    if (tmp14_14 != null)
                        value.headTexture = tmp14_14;
                    break;
                case 15:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // height, like the other integer measurements, is not range checked here. A
                    // negative number in the stream is stored as it is.
                    value.height = source.ReadInt32();
                    break;
                case 16:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // initialRating is independent of the param and subparam Init and Max fields.
                    // This reader does not derive it from them or compare it with them.
                    value.initialRating = source.ReadInt32();
                    break;
                case 17:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // On a reused instance, a stored false overwrites an earlier true. Only a
                    // missing field 17 leaves the flag as it was.
                    value.isRateUp = source.ReadBoolean();
                    break;
                case 18:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.isUnique = source.ReadBoolean();
                    break;
                case 19:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // The four kadai skill ids in fields 19 to 22 are read as integers.
                    // captainSkillId (field 5) and skillId (field 61) are read as strings.
                    value.kadaiSkillId1 = source.ReadInt32();
                    break;
                case 20:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.kadaiSkillId2 = source.ReadInt32();
                    break;
                case 21:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.kadaiSkillId3 = source.ReadInt32();
                    break;
                case 22:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.kadaiSkillId4 = source.ReadInt32();
                    break;
                case 23:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // lastYearGameCount and lastYearGoalCount in field 24 are separate fields.
                    // Either may arrive without the other, and nothing here relates their values.
                    value.lastYearGameCount = source.ReadInt32();
                    break;
                case 24:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.lastYearGoalCount = source.ReadInt32();
                    break;
                case 25:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // leagueId is kept as a bare number. It is not resolved against any other
                    // table during this read, and neither are nationalityId, selectionId and
                    // teamId.
                    value.leagueId = source.ReadInt32();
                    break;
                case 26:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // limited and limitedText in field 27 are read independently, so a record may
                    // set the text without the flag, or the flag without the text.
                    value.limited = source.ReadBoolean();
                    break;
                case 27:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string tmp27 = source.ReadString();
                    if (tmp27 != null)
                        value.limitedText = tmp27;
                    break;
                case 28:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string tmp28 = source.ReadString();
                    if (tmp28 != null)
                        value.name = tmp28;
                    break;
                case 29:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string tmp29 = source.ReadString();
                    if (tmp29 != null)
                        value.nameShort = tmp29;
                    break;
                case 30:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.nationalTeam = source.ReadBoolean();
                    break;
                case 31:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // nationalityId is an integer, while nationalTeam in field 30 is a separate
                    // boolean. The reader does not check one against the other.
                    value.nationalityId = source.ReadInt32();
                    break;
                // Fields 32 to 46 hold five primary parameter slots. Each slot is three
                // consecutive fields: the kind, its initial value and its maximum. Slot k starts
                // at field 32 + 3 × (k − 1), so slot 3 uses 38, 39 and 40, and slot 5 uses 44, 45
                // and 46.
                case 32:
                    // The instance is created and noted before the kind is read. If the mapping
                    // below throws, that new object has already been registered with the reader
                    // even though this method never returns it.
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // The raw number is read first and mapped case by case, so the stored numbers
                    // 0 to 4 are tied to these named members, not to the enum's numeric values in
                    // code. Stored 0 maps to PASS. The same pattern is used for every enum
                    // field below.
                    int tmp32 = source.ReadInt32();
                    // Worked case: field 32 carrying 2 sets tmp11 to SHOOT, and param1 becomes
                    // SHOOT. Field 33 carrying 60 then sets param1Init to 60 without regard to the
                    // kind.
                    switch (tmp32)
                    {
                        case 0: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.PASS; break;
                        case 1: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE; break;
                        case 2: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.SHOOT; break;
                        case 3: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.DEFENSE; break;
                        case 4: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL; break;
                        // ThrowEnumException throws, so an out-of-range kind never reaches the
                        // assignment below. This matters because tmp11 is shared by param1 through
                        // param5. If this branch fell through, the kind decoded for an earlier
                        // slot would be written into this one. Example: a stored 7 in field 32
                        // aborts the whole load rather than leaving param1 unchanged.
                        default: source.ThrowEnumException(typeof(FOX3api.ConfigPlayerPrimaryParameter), tmp32); break;
                    }
                    // Because the enum is a value type, param1 receives its own copy. Later reuse
                    // of tmp11 for param2 to param5 cannot change it.
                    value.param1 = tmp11;
                    break;
                case 33:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Init and Max values are stored exactly as read. This reader applies no range
                    // check to them and does not compare one with the other.
                    value.param1Init = source.ReadInt32();
                    break;
                case 34:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.param1Max = source.ReadInt32();
                    break;
                case 35:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Slot 2 decodes its kind the same way. Field 35 carrying 4 stores PHYSICAL in
                    // param2, whatever kind param1 already has.
                    int tmp35 = source.ReadInt32();
                    switch (tmp35)
                    {
                        case 0: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.PASS; break;
                        case 1: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE; break;
                        case 2: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.SHOOT; break;
                        case 3: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.DEFENSE; break;
                        case 4: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL; break;
                        default: source.ThrowEnumException(typeof(FOX3api.ConfigPlayerPrimaryParameter), tmp35); break;
                    }
                    // Nothing checks whether two slots hold the same kind. Fields 32 and 35 may
                    // both carry 0, giving PASS in param1 and in param2.
                    value.param2 = tmp11;
                    break;
                case 36:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // param2Init and param2Max belong to slot 2 only through their field numbers
                    // 36 and 37. They may arrive before or after the kind in field 35.
                    value.param2Init = source.ReadInt32();
                    break;
                case 37:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.param2Max = source.ReadInt32();
                    break;
                case 38:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Slot 3 kind: field 38 carrying 3 stores DEFENSE in param3.
                    int tmp38 = source.ReadInt32();
                    switch (tmp38)
                    {
                        case 0: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.PASS; break;
                        case 1: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE; break;
                        case 2: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.SHOOT; break;
                        case 3: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.DEFENSE; break;
                        case 4: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL; break;
                        default: source.ThrowEnumException(typeof(FOX3api.ConfigPlayerPrimaryParameter), tmp38); break;
                    }
                    value.param3 = tmp11;
                    break;
                case 39:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // If the stream holds field 39 twice, the second number is the one param3Init
                    // keeps.
                    value.param3Init = source.ReadInt32();
                    break;
                case 40:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.param3Max = source.ReadInt32();
                    break;
                case 41:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Slot 4 kind in field 41, decoded with the same table, so stored 1 becomes
                    // DRIBBLE in param4.
                    int tmp41 = source.ReadInt32();
                    switch (tmp41)
                    {
                        case 0: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.PASS; break;
                        case 1: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE; break;
                        case 2: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.SHOOT; break;
                        case 3: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.DEFENSE; break;
                        case 4: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL; break;
                        default: source.ThrowEnumException(typeof(FOX3api.ConfigPlayerPrimaryParameter), tmp41); break;
                    }
                    value.param4 = tmp11;
                    break;
                case 42:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.param4Init = source.ReadInt32();
                    break;
                case 43:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.param4Max = source.ReadInt32();
                    break;
                case 44:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Slot 5 kind in field 44, the last primary slot. A stored 5 is outside the
                    // table and throws, even though it is a valid number for the item type in
                    // field 50.
                    int tmp44 = source.ReadInt32();
                    switch (tmp44)
                    {
                        case 0: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.PASS; break;
                        case 1: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE; break;
                        case 2: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.SHOOT; break;
                        case 3: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.DEFENSE; break;
                        case 4: tmp11 = FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL; break;
                        default: source.ThrowEnumException(typeof(FOX3api.ConfigPlayerPrimaryParameter), tmp44); break;
                    }
                    value.param5 = tmp11;
                    break;
                case 45:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.param5Init = source.ReadInt32();
                    break;
                case 46:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // param5Max ends the primary block. The next field, 47, is the first that uses
                    // tmp12 instead of tmp11.
                    value.param5Max = source.ReadInt32();
                    break;
                case 47:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // The foot accepts only 0, 1 and 2. Any other stored number stops the load
                    // with an exception.
                    int tmp47 = source.ReadInt32();
                    switch (tmp47)
                    {
                        case 0: tmp12 = FOX3api.ConfigPerformanceFoot.LEFT; break;
                        case 1: tmp12 = FOX3api.ConfigPerformanceFoot.RIGHT; break;
                        case 2: tmp12 = FOX3api.ConfigPerformanceFoot.AMBIDEXTROUS; break;
                        default: source.ThrowEnumException(typeof(FOX3api.ConfigPerformanceFoot), tmp47); break;
                    }
                    // Worked case: field 47 carrying 2 stores AMBIDEXTROUS, and carrying 1 stores
                    // RIGHT.
                    value.performanceFoot = tmp12;
                    break;
                case 48:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // photoType is an integer, while photoVersion in field 49 and bgPhotoVersion
                    // in field 2 are separate strings, each guarded on its own.
                    value.photoType = source.ReadInt32();
                    break;
                case 49:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string tmp49 = source.ReadString();
                    if (tmp49 != null)
                        value.photoVersion = tmp49;
                    break;
                case 50:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // The item type accepts stored numbers 0 to 5. Anything else throws, and no
                    // playerItemType is assigned.
                    int tmp50 = source.ReadInt32();
                    switch (tmp50)
                    {
                        case 0: tmp13 = FOX3api.ConfigPlayerItemType.PLAYER; break;
                        case 1: tmp13 = FOX3api.ConfigPlayerItemType.EXP_COACH; break;
                        case 2: tmp13 = FOX3api.ConfigPlayerItemType.SKILL_COACH; break;
                        case 3: tmp13 = FOX3api.ConfigPlayerItemType.LIMIT_COACH; break;
                        case 4: tmp13 = FOX3api.ConfigPlayerItemType.LVMAX_COACH; break;
                        case 5: tmp13 = FOX3api.ConfigPlayerItemType.EVOLV_COACH; break;
                        default: source.ThrowEnumException(typeof(FOX3api.ConfigPlayerItemType), tmp50); break;
                    }
                    // Worked case: field 50 carrying 3 stores LIMIT_COACH, and carrying 0 stores
                    // PLAYER.
                    value.playerItemType = tmp13;
                    break;
                case 51:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string tmp51 = source.ReadString();
                    if (tmp51 != null)
                        value.playerJerseyName = tmp51;
                    break;
                case 52:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Positions 1 to 5 (fields 52 to 56) are plain integers, not enums, so any
                    // stored number is accepted here without a check.
                    value.position1 = source.ReadInt32();
                    break;
                case 53:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // The five position fields may arrive in any order. A record may set position5
                    // without setting position1, and unset slots keep their prior values.
                    value.position2 = source.ReadInt32();
                    break;
                case 54:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.position3 = source.ReadInt32();
                    break;
                case 55:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.position4 = source.ReadInt32();
                    break;
                case 56:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.position5 = source.ReadInt32();
                    break;
                case 57:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string tmp57 = source.ReadString();
                    if (tmp57 != null)
                        value.releaseDate = tmp57;
                    break;
                case 58:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // releaseVersionId is an integer, while releaseDate in field 57 is kept as the
                    // raw string from the file.
                    value.releaseVersionId = source.ReadInt32();
                    break;
                case 59:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // selectionId is a plain integer with no mapping, so any stored number is
                    // accepted.
                    value.selectionId = source.ReadInt32();
                    break;
                case 60:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string tmp60 = source.ReadString();
                    if (tmp60 != null)
                        value.shortsStyle = tmp60;
                    break;
                case 61:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    string tmp61 = source.ReadString();
                    if (tmp61 != null)
                        value.skillId = tmp61;
                    break;
                // Fields 62 to 76 repeat the same three-field layout for five sub parameter slots.
                // Slot k starts at 62 + 3 × (k − 1), so slot 4 uses 71, 72 and 73, and slot 5 uses
                // 74, 75 and 76. Only stored kinds 0 to 4 are accepted; anything else throws.
                case 62:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Worked case: field 62 carrying 2 sets tmp14 to SPEED, and subparam1 becomes
                    // SPEED.
                    int tmp62 = source.ReadInt32();
                    switch (tmp62)
                    {
                        case 0: tmp14 = FOX3api.ConfigPlayerSubParameter.STAMINA; break;
                        case 1: tmp14 = FOX3api.ConfigPlayerSubParameter.MENTAL; break;
                        case 2: tmp14 = FOX3api.ConfigPlayerSubParameter.SPEED; break;
                        case 3: tmp14 = FOX3api.ConfigPlayerSubParameter.LEFT_FOOT; break;
                        case 4: tmp14 = FOX3api.ConfigPlayerSubParameter.RIGHT_FOOT; break;
                        default: source.ThrowEnumException(typeof(FOX3api.ConfigPlayerSubParameter), tmp62); break;
                    }
                    // As with tmp11, the enum value is copied into subparam1, so reusing tmp14 for
                    // the later slots leaves it intact.
                    value.subparam1 = tmp14;
                    break;
                case 63:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Sub parameter Init and Max values, like the primary ones, are stored without
                    // a range check or comparison.
                    value.subparam1Init = source.ReadInt32();
                    break;
                case 64:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.subparam1Max = source.ReadInt32();
                    break;
                case 65:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Slot 2 kind in field 65. Stored 0 becomes STAMINA.
                    int tmp65 = source.ReadInt32();
                    switch (tmp65)
                    {
                        case 0: tmp14 = FOX3api.ConfigPlayerSubParameter.STAMINA; break;
                        case 1: tmp14 = FOX3api.ConfigPlayerSubParameter.MENTAL; break;
                        case 2: tmp14 = FOX3api.ConfigPlayerSubParameter.SPEED; break;
                        case 3: tmp14 = FOX3api.ConfigPlayerSubParameter.LEFT_FOOT; break;
                        case 4: tmp14 = FOX3api.ConfigPlayerSubParameter.RIGHT_FOOT; break;
                        default: source.ThrowEnumException(typeof(FOX3api.ConfigPlayerSubParameter), tmp65); break;
                    }
                    value.subparam2 = tmp14;
                    break;
                case 66:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.subparam2Init = source.ReadInt32();
                    break;
                case 67:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.subparam2Max = source.ReadInt32();
                    break;
                case 68:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Slot 3 kind in field 68. Stored 1 becomes MENTAL.
                    int tmp68 = source.ReadInt32();
                    switch (tmp68)
                    {
                        case 0: tmp14 = FOX3api.ConfigPlayerSubParameter.STAMINA; break;
                        case 1: tmp14 = FOX3api.ConfigPlayerSubParameter.MENTAL; break;
                        case 2: tmp14 = FOX3api.ConfigPlayerSubParameter.SPEED; break;
                        case 3: tmp14 = FOX3api.ConfigPlayerSubParameter.LEFT_FOOT; break;
                        case 4: tmp14 = FOX3api.ConfigPlayerSubParameter.RIGHT_FOOT; break;
                        default: source.ThrowEnumException(typeof(FOX3api.ConfigPlayerSubParameter), tmp68); break;
                    }
                    value.subparam3 = tmp14;
                    break;
                case 69:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.subparam3Init = source.ReadInt32();
                    break;
                case 70:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.subparam3Max = source.ReadInt32();
                    break;
                case 71:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Slot 4 kind in field 71. Stored 3 becomes LEFT_FOOT, a different enum from
                    // the LEFT of performanceFoot in field 47.
                    int tmp71 = source.ReadInt32();
                    switch (tmp71)
                    {
                        case 0: tmp14 = FOX3api.ConfigPlayerSubParameter.STAMINA; break;
                        case 1: tmp14 = FOX3api.ConfigPlayerSubParameter.MENTAL; break;
                        case 2: tmp14 = FOX3api.ConfigPlayerSubParameter.SPEED; break;
                        case 3: tmp14 = FOX3api.ConfigPlayerSubParameter.LEFT_FOOT; break;
                        case 4: tmp14 = FOX3api.ConfigPlayerSubParameter.RIGHT_FOOT; break;
                        default: source.ThrowEnumException(typeof(FOX3api.ConfigPlayerSubParameter), tmp71); break;
                    }
                    value.subparam4 = tmp14;
                    break;
                case 72:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.subparam4Init = source.ReadInt32();
                    break;
                case 73:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.subparam4Max = source.ReadInt32();
                    break;
                case 74:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // Slot 5 kind in field 74. Stored 4 becomes RIGHT_FOOT, and stored 5 throws.
                    int tmp74 = source.ReadInt32();
                    switch (tmp74)
                    {
                        case 0: tmp14 = FOX3api.ConfigPlayerSubParameter.STAMINA; break;
                        case 1: tmp14 = FOX3api.ConfigPlayerSubParameter.MENTAL; break;
                        case 2: tmp14 = FOX3api.ConfigPlayerSubParameter.SPEED; break;
                        case 3: tmp14 = FOX3api.ConfigPlayerSubParameter.LEFT_FOOT; break;
                        case 4: tmp14 = FOX3api.ConfigPlayerSubParameter.RIGHT_FOOT; break;
                        default: source.ThrowEnumException(typeof(FOX3api.ConfigPlayerSubParameter), tmp74); break;
                    }
                    value.subparam5 = tmp14;
                    break;
                case 75:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.subparam5Init = source.ReadInt32();
                    break;
                case 76:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    value.subparam5Max = source.ReadInt32();
                    break;
                case 77:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // teamId is stored as a bare number. Membership in the league from field 25 is
                    // not checked here.
                    value.teamId = source.ReadInt32();
                    break;
                case 78:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // teamJerseyNumber accepts any integer, including zero and negatives.
                    value.teamJerseyNumber = source.ReadInt32();
                    break;
                case 79:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // weight is the highest known field number. Any number above 79 reaches the
                    // default case.
                    value.weight = source.ReadInt32();
                    break;
                // Field numbers outside 1 to 79 are skipped according to their wire type, so data
                // files that carry extra fields still load. The object is created here too, so a
                // message that holds only unknown fields still yields an instance.
                default:
                    if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                    // SkipField consumes the unknown payload according to the wire type from the
                    // header just read, so the next ReadFieldHeader starts at the following field.
                    source.SkipField();
                    break;
            }
        }
        // An empty message, or one with no readable fields, still returns a new default
        // ConfigPlayer. This method therefore never returns null, whether or not value was null on
        // entry.
        if (value == null) { value = new FOX3api.ConfigPlayer(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        // Returns the caller's own instance when one was passed in, updated in place. Otherwise it
        // returns the object created during this call. If any enum mapping threw, nothing is
        // returned, and a passed-in instance keeps every field that was assigned before the throw.
        return value;
    }
}
