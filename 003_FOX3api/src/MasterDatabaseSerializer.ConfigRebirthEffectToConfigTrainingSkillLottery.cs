/*
 * Converts a set of rebirth and training configuration records to and from the protocol buffer
 * wire format. Each record type gets a static Write and a static Read inside a serializer derived
 * from protobuf-net's TypeModel. Each Write rejects subclasses, then emits the record's numeric
 * fields in ascending field-number order and leaves out any field that equals zero. Each Read
 * walks the field headers of one message, creates the record the first time it needs one,
 * registers it with the reader, copies the fields it knows into it and skips the rest. The field
 * numbers and wire types in a Write must match those in the Read for the same type, because data
 * written by one is parsed by the other.
 */
using FOX3api;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MasterDatabaseSerializer : TypeModel
{
    /// <summary>
    /// Fills a ConfigRebirthEffect from the current message, with field 1 as a float coefficient
    /// and field 2 as an int grade. A null instance is replaced by a new one when the first header
    /// arrives, or after the loop if the message is empty, so the result is never null. When the
    /// caller passes an existing instance, any field missing from the stream keeps its current
    /// value, so reading merges into the object rather than resetting it.
    /// </summary>
    private static ConfigRebirthEffect Read(ConfigRebirthEffect instance, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns the next field number, or zero when the message ends, and that
        // zero stops the loop. For example, a varint header for field 2 arrives as the single byte
        // 0x10.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                    {
                        // NoteObject gives the new object to the reader before any value is stored
                        // in it. Every creation point in these Read methods follows the same
                        // order: create, note, then assign.
                        ProtoReader.NoteObject(instance = new ConfigRebirthEffect(), source);
                    }
                    float coefficient = 0f;
                    // ReadSingle decodes the four-byte fixed32 value that the Write methods in
                    // this class emit for float fields.
                    coefficient = source.ReadSingle();
                    instance.coefficient = coefficient;
                    break;

                case 2:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthEffect(), source);
                    }
                    int grade = 0;
                    // Grade arrives as a varint, so a grade of 3 is the byte 0x03 following the
                    // header 0x10.
                    grade = source.ReadInt32();
                    instance.grade = grade;
                    break;

                default:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthEffect(), source);
                    }
                    // An unknown field number is skipped according to its wire type instead of
                    // causing a failure, so a message with extra fields still loads and those
                    // values are dropped.
                    source.SkipField();
                    break;
            }
        }
        // An empty message never enters the switch, so creating the object here is what gives the
        // caller a record with every field at zero instead of null.
        if (instance == null)
        {
            ProtoReader.NoteObject(instance = new ConfigRebirthEffect(), source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a ConfigRebirthMaterialGradeCoefficient as a float coefficient in field 1 and an int
    /// grade in field 2. Fields equal to zero are omitted, and Read leaves omitted fields at zero
    /// on a new instance, so a round trip into a fresh object keeps every value. For coefficient
    /// 1.5 and grade 2 the output is 0x0D, then the four little-endian bytes of 1.5, then 0x10
    /// 0x02.
    /// </summary>
    private static void Write(ConfigRebirthMaterialGradeCoefficient instance, ProtoWriter dest)
    {
        // The instance must be non-null because GetType is called on it first. Only the exact type
        // is accepted: a derived object is refused through ThrowUnexpectedSubtype, since this
        // method writes only these two fields and the matching Read always rebuilds the base type.
        if (instance.GetType() != typeof(ConfigRebirthMaterialGradeCoefficient))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigRebirthMaterialGradeCoefficient), instance.GetType());
        }
        float coefficient = instance.coefficient;
        // The comparison with 0f also treats negative zero as zero, so -0f is not written and
        // reads back as positive zero. NaN compares unequal to zero, so a NaN coefficient is
        // written.
        if (coefficient != default(float))
        {
            // The fixed32 header for field 1 is (1 << 3) | 5 = 13, the byte 0x0D. WriteSingle
            // follows it with exactly four bytes.
            ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(coefficient, dest);
        }
        int grade = instance.grade;
        if (grade != default(int))
        {
            // The varint header for field 2 is (2 << 3) | 0 = 16. A negative grade still
            // round-trips, but a negative int32 varint takes ten bytes because protobuf
            // sign-extends it to 64 bits.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(grade, dest);
        }
    }

    /// <summary>
    /// Reads the layout that the Write above produces, accepting field 1 as a float and field 2 as
    /// an int in whatever order they appear. If a field number occurs twice, the later value wins
    /// because each case simply assigns.
    /// </summary>
    private static ConfigRebirthMaterialGradeCoefficient Read(ConfigRebirthMaterialGradeCoefficient instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthMaterialGradeCoefficient(), source);
                    }
                    float coefficient = 0f;
                    // Field 1 must hold a fixed32 value here. The stars records put an int varint
                    // in field 1, so grade and stars records are not interchangeable on the wire
                    // even though both use fields 1 and 2.
                    coefficient = source.ReadSingle();
                    instance.coefficient = coefficient;
                    break;

                case 2:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthMaterialGradeCoefficient(), source);
                    }
                    int grade = 0;
                    grade = source.ReadInt32();
                    instance.grade = grade;
                    break;

                default:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthMaterialGradeCoefficient(), source);
                    }
                    // Skipping consumes the payload of the unknown field. Without this, the next
                    // ReadFieldHeader would read the payload bytes as if they were a header.
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            ProtoReader.NoteObject(instance = new ConfigRebirthMaterialGradeCoefficient(), source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a ConfigRebirthMaterialStarsCoefficient, whose coefficient is an int rather than a
    /// float, so both fields go out as varints. For coefficient 120 and stars 5 the bytes are 0x08
    /// 0x78 0x10 0x05. Values of 128 or more need extra varint bytes; for example, 300 becomes 0xAC
    /// 0x02.
    /// </summary>
    private static void Write(ConfigRebirthMaterialStarsCoefficient instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ConfigRebirthMaterialStarsCoefficient))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigRebirthMaterialStarsCoefficient), instance.GetType());
        }
        int coefficient = instance.coefficient;
        // A coefficient of 0 and an absent field 1 decode the same way, so a reader cannot tell a
        // zero coefficient from a missing one.
        if (coefficient != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(coefficient, dest);
        }
        int stars = instance.stars;
        if (stars != default(int))
        {
            // Field 2 reuses header 0x10, the same byte as the grade records, but here it carries
            // stars.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(stars, dest);
        }
    }

    /// <summary>
    /// Restores both int fields of a ConfigRebirthMaterialStarsCoefficient. A message with only
    /// field 2 yields coefficient 0 on a new instance, because fields that are absent are never
    /// assigned.
    /// </summary>
    private static ConfigRebirthMaterialStarsCoefficient Read(ConfigRebirthMaterialStarsCoefficient instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthMaterialStarsCoefficient(), source);
                    }
                    int coefficient = 0;
                    // ReadInt32 takes the value under the header just read. Field 1 is expected to
                    // be a varint here, matching the Write above.
                    coefficient = source.ReadInt32();
                    instance.coefficient = coefficient;
                    break;

                case 2:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthMaterialStarsCoefficient(), source);
                    }
                    int stars = 0;
                    stars = source.ReadInt32();
                    instance.stars = stars;
                    break;

                default:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthMaterialStarsCoefficient(), source);
                    }
                    // After SkipField the reader sits at the next header, so the loop can continue
                    // with the following field.
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            ProtoReader.NoteObject(instance = new ConfigRebirthMaterialStarsCoefficient(), source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the three int settings of ConfigRebirthParameters as varint fields 1 to 3, in that
    /// order. For failureWeight 10, massiveFailureWeight 0 and maxRebirth 5 the output is 0x08 0x0A
    /// 0x18 0x05, and field 2 is left out entirely because it is zero.
    /// </summary>
    private static void Write(ConfigRebirthParameters instance, ProtoWriter dest)
    {
        // A null instance fails here with a NullReferenceException before any byte is written.
        if (instance.GetType() != typeof(ConfigRebirthParameters))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigRebirthParameters), instance.GetType());
        }
        int failureWeight = instance.failureWeight;
        if (failureWeight != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(failureWeight, dest);
        }
        int massiveFailureWeight = instance.massiveFailureWeight;
        if (massiveFailureWeight != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(massiveFailureWeight, dest);
        }
        int maxRebirth = instance.maxRebirth;
        if (maxRebirth != default(int))
        {
            // The header for field 3 is (3 << 3) | 0 = 24, the byte 0x18.
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(maxRebirth, dest);
        }
    }

    /// <summary>
    /// Rebuilds ConfigRebirthParameters from fields 1 to 3, and fields written out of order are
    /// still accepted because each header is dispatched on its own. If the caller passes an
    /// instance that already holds values, every one of the three fields that the stream omits
    /// keeps its old value, including a field that was zero when it was written.
    /// </summary>
    private static ConfigRebirthParameters Read(ConfigRebirthParameters instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthParameters(), source);
                    }
                    int failureWeight = 0;
                    failureWeight = source.ReadInt32();
                    instance.failureWeight = failureWeight;
                    break;

                case 2:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthParameters(), source);
                    }
                    int massiveFailureWeight = 0;
                    // massiveFailureWeight is stored exactly as read. No relation to failureWeight
                    // or maxRebirth is checked during reading.
                    massiveFailureWeight = source.ReadInt32();
                    instance.massiveFailureWeight = massiveFailureWeight;
                    break;

                case 3:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthParameters(), source);
                    }
                    int maxRebirth = 0;
                    maxRebirth = source.ReadInt32();
                    instance.maxRebirth = maxRebirth;
                    break;

                default:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthParameters(), source);
                    }
                    // An unrecognised header such as field 4 is consumed by SkipField, and the
                    // three known values stay as they were.
                    source.SkipField();
                    break;
            }
        }
        // This guarantees a non-null result for a zero-length message; that object has all three
        // settings at zero.
        if (instance == null)
        {
            ProtoReader.NoteObject(instance = new ConfigRebirthParameters(), source);
        }
        return instance;
    }

    /// <summary>
    /// Uses the same layout as the material grade coefficient: a float coefficient in field 1 as
    /// fixed32 and an int grade in field 2 as varint. A coefficient of 0.5 and grade 4 produce
    /// 0x0D, four bytes for 0.5, then 0x10 0x04. A record whose values are all zero encodes as zero
    /// bytes.
    /// </summary>
    private static void Write(ConfigRebirthTargetGradeCoefficient instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ConfigRebirthTargetGradeCoefficient))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigRebirthTargetGradeCoefficient), instance.GetType());
        }
        float coefficient = instance.coefficient;
        if (coefficient != default(float))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(coefficient, dest);
        }
        int grade = instance.grade;
        if (grade != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(grade, dest);
        }
    }

    /// <summary>
    /// Reads the layout written just above. Passing null returns a fresh instance; passing an
    /// instance updates it in place and returns that same object.
    /// </summary>
    private static ConfigRebirthTargetGradeCoefficient Read(ConfigRebirthTargetGradeCoefficient instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthTargetGradeCoefficient(), source);
                    }
                    float coefficient = 0f;
                    // Field 1 here must have been written as fixed32. A varint in this position,
                    // as the stars records produce, does not fit this layout.
                    coefficient = source.ReadSingle();
                    instance.coefficient = coefficient;
                    break;

                case 2:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthTargetGradeCoefficient(), source);
                    }
                    int grade = 0;
                    grade = source.ReadInt32();
                    instance.grade = grade;
                    break;

                default:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthTargetGradeCoefficient(), source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            ProtoReader.NoteObject(instance = new ConfigRebirthTargetGradeCoefficient(), source);
        }
        return instance;
    }

    /// <summary>
    /// Both fields are ints written as varints, matching ConfigRebirthMaterialStarsCoefficient
    /// field for field. For stars 6 with coefficient 0, the output is just 0x10 0x06.
    /// </summary>
    private static void Write(ConfigRebirthTargetStarsCoefficient instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ConfigRebirthTargetStarsCoefficient))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigRebirthTargetStarsCoefficient), instance.GetType());
        }
        int coefficient = instance.coefficient;
        if (coefficient != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(coefficient, dest);
        }
        int stars = instance.stars;
        if (stars != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(stars, dest);
        }
    }

    /// <summary>
    /// Restores the two int fields. Each case creates the instance if none exists yet, so the
    /// object exists whichever field arrives first, including an unknown one handled by the default
    /// case.
    /// </summary>
    private static ConfigRebirthTargetStarsCoefficient Read(ConfigRebirthTargetStarsCoefficient instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthTargetStarsCoefficient(), source);
                    }
                    int coefficient = 0;
                    coefficient = source.ReadInt32();
                    instance.coefficient = coefficient;
                    break;

                case 2:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthTargetStarsCoefficient(), source);
                    }
                    int stars = 0;
                    stars = source.ReadInt32();
                    instance.stars = stars;
                    break;

                default:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigRebirthTargetStarsCoefficient(), source);
                    }
                    // Unknown fields are skipped here, so only fields 1 and 2 affect the returned
                    // record.
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            ProtoReader.NoteObject(instance = new ConfigRebirthTargetStarsCoefficient(), source);
        }
        return instance;
    }

    /// <summary>
    /// Writes ConfigTrainingBase as eight fields: seven float settings as fixed32, plus
    /// skillLotteryHitCount in field 3 as a varint. Each present float costs five bytes, one for
    /// the header and four for the value. A record with every field non-zero and a hit count below
    /// 128 therefore takes 7 × 5 + 2 = 37 bytes.
    /// </summary>
    private static void Write(ConfigTrainingBase instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ConfigTrainingBase))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigTrainingBase), instance.GetType());
        }
        float bigSuccessBasePercentage = instance.bigSuccessBasePercentage;
        // A base percentage of 0 is not written. It reads back as zero only because a new instance
        // starts at zero.
        if (bigSuccessBasePercentage != default(float))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(bigSuccessBasePercentage, dest);
        }
        float inheritanceXpCoefficient = instance.inheritanceXpCoefficient;
        if (inheritanceXpCoefficient != default(float))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(inheritanceXpCoefficient, dest);
        }
        int skillLotteryHitCount = instance.skillLotteryHitCount;
        if (skillLotteryHitCount != default(int))
        {
            // Field 3 is the only varint in this record, and its header is (3 << 3) | 0 = 0x18.
            // The float fields carry wire type 5; for example, field 4 has the header (4 << 3) | 5
            // = 0x25.
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(skillLotteryHitCount, dest);
        }
        float superSuccessBasePercentage = instance.superSuccessBasePercentage;
        if (superSuccessBasePercentage != default(float))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(superSuccessBasePercentage, dest);
        }
        float tpCoefficientByLevel = instance.tpCoefficientByLevel;
        if (tpCoefficientByLevel != default(float))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(tpCoefficientByLevel, dest);
        }
        float tpCoefficientBySkillLevel = instance.tpCoefficientBySkillLevel;
        if (tpCoefficientBySkillLevel != default(float))
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(tpCoefficientBySkillLevel, dest);
        }
        float xpCoefficientByLevel = instance.xpCoefficientByLevel;
        if (xpCoefficientByLevel != default(float))
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(xpCoefficientByLevel, dest);
        }
        float xpCoefficientBySamePosition = instance.xpCoefficientBySamePosition;
        if (xpCoefficientBySamePosition != default(float))
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(xpCoefficientBySamePosition, dest);
        }
    }

    /// <summary>
    /// Dispatches on field numbers 1 to 8, using ReadSingle in every case except 3, which uses
    /// ReadInt32. That split must stay in step with the wire types chosen in Write. Percentages and
    /// coefficients are stored exactly as received, with no range check, so any float value,
    /// including a negative one, reaches the instance.
    /// </summary>
    private static ConfigTrainingBase Read(ConfigTrainingBase instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingBase(), source);
                    }
                    float bigSuccessBasePercentage = 0f;
                    bigSuccessBasePercentage = source.ReadSingle();
                    instance.bigSuccessBasePercentage = bigSuccessBasePercentage;
                    break;

                case 2:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingBase(), source);
                    }
                    float inheritanceXpCoefficient = 0f;
                    inheritanceXpCoefficient = source.ReadSingle();
                    instance.inheritanceXpCoefficient = inheritanceXpCoefficient;
                    break;

                case 3:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingBase(), source);
                    }
                    int skillLotteryHitCount = 0;
                    // The hit count goes into the same member that Write emits as field 3.
                    // Renumbering either side would make stored data land in the wrong member or
                    // be skipped.
                    skillLotteryHitCount = source.ReadInt32();
                    instance.skillLotteryHitCount = skillLotteryHitCount;
                    break;

                case 4:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingBase(), source);
                    }
                    float superSuccessBasePercentage = 0f;
                    superSuccessBasePercentage = source.ReadSingle();
                    instance.superSuccessBasePercentage = superSuccessBasePercentage;
                    break;

                case 5:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingBase(), source);
                    }
                    float tpCoefficientByLevel = 0f;
                    tpCoefficientByLevel = source.ReadSingle();
                    instance.tpCoefficientByLevel = tpCoefficientByLevel;
                    break;

                case 6:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingBase(), source);
                    }
                    float tpCoefficientBySkillLevel = 0f;
                    tpCoefficientBySkillLevel = source.ReadSingle();
                    instance.tpCoefficientBySkillLevel = tpCoefficientBySkillLevel;
                    break;

                case 7:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingBase(), source);
                    }
                    float xpCoefficientByLevel = 0f;
                    xpCoefficientByLevel = source.ReadSingle();
                    instance.xpCoefficientByLevel = xpCoefficientByLevel;
                    break;

                case 8:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingBase(), source);
                    }
                    float xpCoefficientBySamePosition = 0f;
                    xpCoefficientBySamePosition = source.ReadSingle();
                    instance.xpCoefficientBySamePosition = xpCoefficientBySamePosition;
                    break;

                default:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingBase(), source);
                    }
                    // Fields above 8 are skipped, so a message with extra settings still yields
                    // the eight known values.
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            ProtoReader.NoteObject(instance = new ConfigTrainingBase(), source);
        }
        return instance;
    }

    /// <summary>
    /// Writes ConfigTrainingRarityBonus as twelve fields: nine ints as varints and three floats
    /// (fields 3, 4 and 12) as fixed32. In every record here, the field numbers follow the
    /// alphabetical order of the member names. All headers fit in one byte because the field
    /// numbers stay at 15 or below. For rarity 3 the bytes are (9 &lt;&lt; 3) = 0x48 followed by
    /// 0x03.
    /// </summary>
    private static void Write(ConfigTrainingRarityBonus instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ConfigTrainingRarityBonus))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigTrainingRarityBonus), instance.GetType());
        }
        int coachXp = instance.coachXp;
        if (coachXp != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(coachXp, dest);
        }
        // evolutionBaseValue is an int, whereas the two evolution coefficients that follow are
        // floats. Each member's wire type follows its own C# type.
        int evolutionBaseValue = instance.evolutionBaseValue;
        if (evolutionBaseValue != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(evolutionBaseValue, dest);
        }
        float evolutionCoeffDifferentFifaId = instance.evolutionCoeffDifferentFifaId;
        if (evolutionCoeffDifferentFifaId != default(float))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(evolutionCoeffDifferentFifaId, dest);
        }
        float evolutionCoeffSameFifaId = instance.evolutionCoeffSameFifaId;
        if (evolutionCoeffSameFifaId != default(float))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(evolutionCoeffSameFifaId, dest);
        }
        int evolutionCost = instance.evolutionCost;
        if (evolutionCost != default(int))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(evolutionCost, dest);
        }
        int evolutionFailedLevelPenaltyPerc = instance.evolutionFailedLevelPenaltyPerc;
        if (evolutionFailedLevelPenaltyPerc != default(int))
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(evolutionFailedLevelPenaltyPerc, dest);
        }
        int maxXp = instance.maxXp;
        if (maxXp != default(int))
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(maxXp, dest);
        }
        // minXp is written after maxXp because the order follows field numbers, not meaning. Read
        // accepts either order, and nothing here checks that minXp does not exceed maxXp.
        int minXp = instance.minXp;
        if (minXp != default(int))
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(minXp, dest);
        }
        int rarity = instance.rarity;
        if (rarity != default(int))
        {
            // rarity is an ordinary field like the others. A rarity of 0 is omitted, just like any
            // other zero value.
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteInt32(rarity, dest);
        }
        int skillLotteryBonus = instance.skillLotteryBonus;
        if (skillLotteryBonus != default(int))
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            ProtoWriter.WriteInt32(skillLotteryBonus, dest);
        }
        int tpBaseCostLimitBreak = instance.tpBaseCostLimitBreak;
        if (tpBaseCostLimitBreak != default(int))
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tpBaseCostLimitBreak, dest);
        }
        float tpExtraCoefficient = instance.tpExtraCoefficient;
        if (tpExtraCoefficient != default(float))
        {
            // Field 12 as fixed32 has the header (12 << 3) | 5 = 101, or 0x65, which is still a
            // single byte. A field numbered 16 or higher would need a two-byte header.
            ProtoWriter.WriteFieldHeader(12, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(tpExtraCoefficient, dest);
        }
    }

    /// <summary>
    /// Restores all twelve members, using ReadSingle for fields 3, 4 and 12 and ReadInt32 for the
    /// rest, matching the wire types Write used. A message without field 9 gives a new instance
    /// with rarity 0, the same as a record that was written with rarity 0.
    /// </summary>
    private static ConfigTrainingRarityBonus Read(ConfigTrainingRarityBonus instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingRarityBonus(), source);
                    }
                    int coachXp = 0;
                    coachXp = source.ReadInt32();
                    instance.coachXp = coachXp;
                    break;

                case 2:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingRarityBonus(), source);
                    }
                    int evolutionBaseValue = 0;
                    evolutionBaseValue = source.ReadInt32();
                    instance.evolutionBaseValue = evolutionBaseValue;
                    break;

                case 3:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingRarityBonus(), source);
                    }
                    float evolutionCoeffDifferentFifaId = 0f;
                    evolutionCoeffDifferentFifaId = source.ReadSingle();
                    instance.evolutionCoeffDifferentFifaId = evolutionCoeffDifferentFifaId;
                    break;

                case 4:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingRarityBonus(), source);
                    }
                    float evolutionCoeffSameFifaId = 0f;
                    evolutionCoeffSameFifaId = source.ReadSingle();
                    instance.evolutionCoeffSameFifaId = evolutionCoeffSameFifaId;
                    break;

                case 5:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingRarityBonus(), source);
                    }
                    int evolutionCost = 0;
                    evolutionCost = source.ReadInt32();
                    instance.evolutionCost = evolutionCost;
                    break;

                case 6:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingRarityBonus(), source);
                    }
                    int evolutionFailedLevelPenaltyPerc = 0;
                    evolutionFailedLevelPenaltyPerc = source.ReadInt32();
                    // The penalty is kept as the int read from the stream, with no scaling or
                    // bounds applied.
                    instance.evolutionFailedLevelPenaltyPerc = evolutionFailedLevelPenaltyPerc;
                    break;

                case 7:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingRarityBonus(), source);
                    }
                    int maxXp = 0;
                    maxXp = source.ReadInt32();
                    instance.maxXp = maxXp;
                    break;

                case 8:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingRarityBonus(), source);
                    }
                    int minXp = 0;
                    minXp = source.ReadInt32();
                    instance.minXp = minXp;
                    break;

                case 9:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingRarityBonus(), source);
                    }
                    int rarity = 0;
                    rarity = source.ReadInt32();
                    instance.rarity = rarity;
                    break;

                case 10:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingRarityBonus(), source);
                    }
                    int skillLotteryBonus = 0;
                    skillLotteryBonus = source.ReadInt32();
                    instance.skillLotteryBonus = skillLotteryBonus;
                    break;

                case 11:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingRarityBonus(), source);
                    }
                    int tpBaseCostLimitBreak = 0;
                    tpBaseCostLimitBreak = source.ReadInt32();
                    instance.tpBaseCostLimitBreak = tpBaseCostLimitBreak;
                    break;

                case 12:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingRarityBonus(), source);
                    }
                    float tpExtraCoefficient = 0f;
                    // Field 12 is the last known number; anything higher falls to the default case
                    // below.
                    tpExtraCoefficient = source.ReadSingle();
                    instance.tpExtraCoefficient = tpExtraCoefficient;
                    break;

                default:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingRarityBonus(), source);
                    }
                    // Field numbers above 12 are skipped rather than rejected.
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            ProtoReader.NoteObject(instance = new ConfigTrainingRarityBonus(), source);
        }
        return instance;
    }

    /// <summary>
    /// Writes ConfigTrainingSkillLottery as two varint ints, lotterySize in field 1 and skillLevel
    /// in field 2. A record with lotterySize 200 and skillLevel 1 becomes 0x08 0xC8 0x01 0x10 0x01,
    /// and the size takes two bytes because it is at least 128.
    /// </summary>
    private static void Write(ConfigTrainingSkillLottery instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ConfigTrainingSkillLottery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigTrainingSkillLottery), instance.GetType());
        }
        int lotterySize = instance.lotterySize;
        if (lotterySize != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(lotterySize, dest);
        }
        int skillLevel = instance.skillLevel;
        if (skillLevel != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(skillLevel, dest);
        }
    }

    /// <summary>
    /// Parses the two lottery fields. A message holding only field 2 yields lotterySize 0 on a new
    /// instance, and an empty message yields a record with both values at zero.
    /// </summary>
    private static ConfigTrainingSkillLottery Read(ConfigTrainingSkillLottery instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingSkillLottery(), source);
                    }
                    int lotterySize = 0;
                    // A repeated field 1 overwrites the earlier lotterySize, so only the last
                    // occurrence in the stream counts.
                    lotterySize = source.ReadInt32();
                    instance.lotterySize = lotterySize;
                    break;

                case 2:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingSkillLottery(), source);
                    }
                    int skillLevel = 0;
                    skillLevel = source.ReadInt32();
                    instance.skillLevel = skillLevel;
                    break;

                default:
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new ConfigTrainingSkillLottery(), source);
                    }
                    source.SkipField();
                    break;
            }
        }
        // This final check is the only creation point that an empty message reaches.
        if (instance == null)
        {
            ProtoReader.NoteObject(instance = new ConfigTrainingSkillLottery(), source);
        }
        return instance;
    }
}
