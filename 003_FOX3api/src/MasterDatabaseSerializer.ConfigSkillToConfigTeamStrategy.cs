/*
 * Converts the skill, training and team-strategy configuration objects to and from the protobuf
 * wire format through protobuf-net's ProtoReader and ProtoWriter, as part of a TypeModel subclass.
 * Each Write method emits the object's members in ascending field-number order, and each nested
 * object is wrapped in a length-delimited sub-item. Each Read method loops over field headers,
 * appends list entries or merges single nested objects, and skips any field number it does not
 * know. Nested items go through other Read and Write overloads of the same class, chosen by the
 * static type of the argument, so a Write and its Read must agree on field numbers and on which
 * overload handles each item type. A Read never returns null: it creates and registers an instance
 * even when the message is empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MasterDatabaseSerializer : TypeModel
{
    /// <summary>
    /// Fills a ConfigSkill from the current message: field 1 holds ConfigCaptainSkill entries and
    /// field 2 holds ConfigPersonalSkill entries, both as repeated sub-messages. A non-null value
    /// is merged into, so entries read here are appended after any already in its lists rather than
    /// replacing them.
    /// </summary>
    private static FOX3api.ConfigSkill Read(FOX3api.ConfigSkill value, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or stream, which ends the
        // loop; every branch below either consumes its field or skips it, so the reader always
        // moves forward.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            List<FOX3api.ConfigCaptainSkill> list, original;
            int fieldNumber;
            SubItemToken token;
            // An empty then-block means "not this field": control falls through to the next
            // field-number test, and the last fallback skips the field. Each matched branch ends
            // with continue, so only one branch handles a header.
            if (field != 1)
            {
            }
            else
            {
                // The instance is created only once a field is actually seen, and the same check
                // repeats in every branch, so whichever field comes first creates it.
                if (value == null)
                {
                    FOX3api.ConfigSkill created = new FOX3api.ConfigSkill();
                    // NoteObject registers the new object with the reader before any of its
                    // children are read, so reference tracking inside the nested items can refer
                    // back to it.
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                // The current list is kept in a second variable so that, after reading, the code
                // can tell whether items went into the existing list or into a newly made one.
                list = value.configCaptainSkill;
                original = list;
                if (list == null)
                {
                    list = new List<FOX3api.ConfigCaptainSkill>();
                }
                // The field number is captured so the loop below reads every consecutive entry of
                // this same field in one pass.
                fieldNumber = reader.FieldNumber;
                do
                {
                    // Each entry is length-delimited: StartSubItem limits the reader to the
                    // entry's bytes and EndSubItem checks that they were all consumed and restores
                    // the outer limit.
                    List<FOX3api.ConfigCaptainSkill> target = list;
                    token = ProtoReader.StartSubItem(reader);
                    // The entry is decoded by the ConfigBaseObject2 overload with no existing
                    // instance and then cast; if that overload returns an object that is not a
                    // ConfigCaptainSkill, the cast throws InvalidCastException.
                    FOX3api.ConfigCaptainSkill item = (FOX3api.ConfigCaptainSkill)Read((FOX3api.ConfigBaseObject2)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                // If the existing list was reused, items were added in place and nothing needs
                // assigning; only a newly made list is stored. Example: configCaptainSkill is null
                // and two field-1 entries arrive, so a new list gets both and is assigned. If it
                // already held 3 items, the two are appended for 5 and no assignment happens.
                original = original == list ? null : list;
                if (original != null)
                    value.configCaptainSkill = original;
                continue;
            }
            // Field 2 follows the same append-or-assign pattern as field 1, but for the
            // configPersonalSkill list.
            if (field != 2)
            {
            }
            else
            {
                if (value == null)
                {
                    FOX3api.ConfigSkill created = new FOX3api.ConfigSkill();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                // If field 1 entries come, then field 2, then field 1 again, the second field-1
                // run finds the list assigned earlier and appends to it, so split runs of one
                // field end up in a single list.
                List<FOX3api.ConfigPersonalSkill> values = value.configPersonalSkill,
                    previous = values;
                if (values == null)
                {
                    values = new List<FOX3api.ConfigPersonalSkill>();
                }
                fieldNumber = reader.FieldNumber;
                do
                {
                    List<FOX3api.ConfigPersonalSkill> target = values;
                    token = ProtoReader.StartSubItem(reader);
                    FOX3api.ConfigPersonalSkill item = (FOX3api.ConfigPersonalSkill)Read((FOX3api.ConfigBaseObject2)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                previous = previous == values ? null : values;
                if (previous != null)
                    value.configPersonalSkill = previous;
                continue;
            }
            // Any field number other than 1 or 2 lands here; the instance is still created so that
            // a message holding only unknown fields yields an object, not null.
            if (value == null)
            {
                FOX3api.ConfigSkill created = new FOX3api.ConfigSkill();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            // SkipField discards the unknown field's payload according to its wire type, keeping
            // the reader aligned on the next header.
            reader.SkipField();
        }
        // Reached with value still null only when no field was read at all, for example an empty
        // sub-message; an empty, registered instance is returned in that case.
        if (value == null)
        {
            FOX3api.ConfigSkill created = new FOX3api.ConfigSkill();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes a ConfigTraining as up to 13 fields, in this order: 1 limit breaks, 2 limit-break
    /// coefficient, 3 to 7 the rebirth cost, effect and material lists, 8 rebirth parameters, 9 and
    /// 10 the rebirth target lists, 11 training base, 12 rarity bonuses, and 13 skill lotteries.
    /// Read(ConfigTraining) decodes the same numbers.
    /// </summary>
    private static void Write(FOX3api.ConfigTraining value, ProtoWriter writer)
    {
        // Only the exact ConfigTraining type is accepted; a subclass instance makes
        // ThrowUnexpectedSubtype throw, because this method would encode only the base type's
        // fields.
        if (value.GetType() != typeof(FOX3api.ConfigTraining)) TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigTraining), value.GetType());
        List<FOX3api.ConfigLimitBreak> limitBreaks = value.configLimitBreak;
        // A null list writes nothing, and so does an empty one because the loop body never runs;
        // on reading, both show up as the field being absent.
        if (limitBreaks != null)
        {
            List<FOX3api.ConfigLimitBreak> list = limitBreaks;
            foreach (FOX3api.ConfigLimitBreak item in list)
            {
                // Lists are written unpacked: each item gets its own field-1 header with the
                // length-delimited wire type. Read relies on this by looping TryReadFieldHeader
                // over repeated headers of the same number.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem reserves the length prefix for the nested message, and EndSubItem
                // fills it in once Write(item) has emitted the item's fields, so the two calls
                // must stay paired around the nested Write.
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Single nested objects are written once under their field number and only when non-null;
        // field 2 is the first such member.
        FOX3api.ConfigLimitBreakCoefficient limitBreakCoefficient = value.configLimitBreakCoefficient;
        if (limitBreakCoefficient != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(limitBreakCoefficient, writer);
            Write(limitBreakCoefficient, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // Fields 3 to 7 repeat the list pattern of field 1, each with its own field number and
        // item type; the nested Write overload is chosen by the item's static type.
        List<FOX3api.ConfigRebirthCostGradeCoefficient> costGradeCoefficients = value.configRebirthCostGradeCoefficient;
        if (costGradeCoefficients != null)
        {
            List<FOX3api.ConfigRebirthCostGradeCoefficient> list = costGradeCoefficients;
            foreach (FOX3api.ConfigRebirthCostGradeCoefficient item in list)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<FOX3api.ConfigRebirthCostStarsCoefficient> costStarsCoefficients = value.configRebirthCostStarsCoefficient;
        if (costStarsCoefficients != null)
        {
            List<FOX3api.ConfigRebirthCostStarsCoefficient> list = costStarsCoefficients;
            foreach (FOX3api.ConfigRebirthCostStarsCoefficient item in list)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<FOX3api.ConfigRebirthEffect> rebirthEffects = value.configRebirthEffect;
        if (rebirthEffects != null)
        {
            List<FOX3api.ConfigRebirthEffect> list = rebirthEffects;
            foreach (FOX3api.ConfigRebirthEffect item in list)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<FOX3api.ConfigRebirthMaterialGradeCoefficient> materialGradeCoefficients = value.configRebirthMaterialGradeCoefficient;
        if (materialGradeCoefficients != null)
        {
            List<FOX3api.ConfigRebirthMaterialGradeCoefficient> list = materialGradeCoefficients;
            foreach (FOX3api.ConfigRebirthMaterialGradeCoefficient item in list)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<FOX3api.ConfigRebirthMaterialStarsCoefficient> materialStarsCoefficients = value.configRebirthMaterialStarsCoefficient;
        if (materialStarsCoefficients != null)
        {
            List<FOX3api.ConfigRebirthMaterialStarsCoefficient> list = materialStarsCoefficients;
            foreach (FOX3api.ConfigRebirthMaterialStarsCoefficient item in list)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 8 is the second single nested object and is written only when present.
        FOX3api.ConfigRebirthParameters rebirthParameters = value.configRebirthParameters;
        if (rebirthParameters != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(rebirthParameters, writer);
            Write(rebirthParameters, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // Fields 9 and 10 are the rebirth target lists and use the same per-item header and
        // sub-item wrapping.
        List<FOX3api.ConfigRebirthTargetGradeCoefficient> targetGradeCoefficients = value.configRebirthTargetGradeCoefficient;
        if (targetGradeCoefficients != null)
        {
            List<FOX3api.ConfigRebirthTargetGradeCoefficient> list = targetGradeCoefficients;
            foreach (FOX3api.ConfigRebirthTargetGradeCoefficient item in list)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<FOX3api.ConfigRebirthTargetStarsCoefficient> targetStarsCoefficients = value.configRebirthTargetStarsCoefficient;
        if (targetStarsCoefficients != null)
        {
            List<FOX3api.ConfigRebirthTargetStarsCoefficient> list = targetStarsCoefficients;
            foreach (FOX3api.ConfigRebirthTargetStarsCoefficient item in list)
            {
                ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 11 is the third single nested object; it is written only when configTrainingBase
        // is non-null.
        FOX3api.ConfigTrainingBase trainingBase = value.configTrainingBase;
        if (trainingBase != null)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(trainingBase, writer);
            Write(trainingBase, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // Fields 12 and 13 close the message; each non-null list item is written under its own
        // header in list order.
        List<FOX3api.ConfigTrainingRarityBonus> rarityBonuses = value.configTrainingRarityBonus;
        if (rarityBonuses != null)
        {
            List<FOX3api.ConfigTrainingRarityBonus> list = rarityBonuses;
            foreach (FOX3api.ConfigTrainingRarityBonus item in list)
            {
                ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<FOX3api.ConfigTrainingSkillLottery> skillLotteries = value.configTrainingSkillLottery;
        if (skillLotteries != null)
        {
            List<FOX3api.ConfigTrainingSkillLottery> list = skillLotteries;
            foreach (FOX3api.ConfigTrainingSkillLottery item in list)
            {
                ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Reads a ConfigTraining using the field numbers that Write(ConfigTraining) emits. List fields
    /// append to any existing list, and single nested fields are merged into the existing nested
    /// object when one is present.
    /// </summary>
    private static FOX3api.ConfigTraining Read(FOX3api.ConfigTraining value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            List<FOX3api.ConfigLimitBreak> list, original;
            int fieldNumber;
            SubItemToken token;
            // Field tests run in ascending order from 1 to 13, and the final fallback skips any
            // other number, so fields may arrive in any order and still land in the right member.
            if (field != 1)
            {
            }
            else
            {
                if (value == null)
                {
                    FOX3api.ConfigTraining created = new FOX3api.ConfigTraining();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                // Same append-or-assign handling as in Read(ConfigSkill): a null list is replaced
                // by a new one only after all consecutive field-1 entries have been read.
                list = value.configLimitBreak;
                original = list;
                if (list == null)
                {
                    list = new List<FOX3api.ConfigLimitBreak>();
                }
                fieldNumber = reader.FieldNumber;
                do
                {
                    List<FOX3api.ConfigLimitBreak> target = list;
                    token = ProtoReader.StartSubItem(reader);
                    // Each limit-break entry is read with a null existing value, so every entry
                    // becomes a new ConfigLimitBreak instead of merging into a previous one.
                    FOX3api.ConfigLimitBreak item = Read((FOX3api.ConfigLimitBreak)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                // The list is assigned back only when it was newly created here; a reused list
                // already holds the appended items.
                original = original == list ? null : list;
                if (original != null)
                    value.configLimitBreak = original;
                continue;
            }
            if (field != 2)
            {
            }
            else
            {
                if (value == null)
                {
                    FOX3api.ConfigTraining created = new FOX3api.ConfigTraining();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                // Single nested objects are passed to the nested Read along with any current
                // instance, so a second field-2 occurrence merges into the object from the first
                // instead of replacing it.
                FOX3api.ConfigLimitBreakCoefficient existing = value.configLimitBreakCoefficient;
                token = ProtoReader.StartSubItem(reader);
                FOX3api.ConfigLimitBreakCoefficient read = Read(existing, reader);
                ProtoReader.EndSubItem(token, reader);
                FOX3api.ConfigLimitBreakCoefficient result = read;
                // The nested Read result replaces the member only when non-null; it is stored even
                // when it is a new object because the member was previously null.
                if (result != null)
                    value.configLimitBreakCoefficient = result;
                continue;
            }
            // Fields 3 to 7 use the list pattern, with each new item read with a null existing
            // value and appended.
            if (field != 3)
            {
            }
            else
            {
                if (value == null)
                {
                    FOX3api.ConfigTraining created = new FOX3api.ConfigTraining();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                List<FOX3api.ConfigRebirthCostGradeCoefficient> values = value.configRebirthCostGradeCoefficient,
                    previous = values;
                if (values == null)
                {
                    values = new List<FOX3api.ConfigRebirthCostGradeCoefficient>();
                }
                fieldNumber = reader.FieldNumber;
                do
                {
                    List<FOX3api.ConfigRebirthCostGradeCoefficient> target = values;
                    token = ProtoReader.StartSubItem(reader);
                    FOX3api.ConfigRebirthCostGradeCoefficient item = Read((FOX3api.ConfigRebirthCostGradeCoefficient)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                previous = previous == values ? null : values;
                if (previous != null)
                    value.configRebirthCostGradeCoefficient = previous;
                continue;
            }
            if (field != 4)
            {
            }
            else
            {
                if (value == null)
                {
                    FOX3api.ConfigTraining created = new FOX3api.ConfigTraining();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                List<FOX3api.ConfigRebirthCostStarsCoefficient> values = value.configRebirthCostStarsCoefficient,
                    previous = values;
                if (values == null)
                {
                    values = new List<FOX3api.ConfigRebirthCostStarsCoefficient>();
                }
                fieldNumber = reader.FieldNumber;
                do
                {
                    List<FOX3api.ConfigRebirthCostStarsCoefficient> target = values;
                    token = ProtoReader.StartSubItem(reader);
                    FOX3api.ConfigRebirthCostStarsCoefficient item = Read((FOX3api.ConfigRebirthCostStarsCoefficient)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                previous = previous == values ? null : values;
                if (previous != null)
                    value.configRebirthCostStarsCoefficient = previous;
                continue;
            }
            if (field != 5)
            {
            }
            else
            {
                if (value == null)
                {
                    FOX3api.ConfigTraining created = new FOX3api.ConfigTraining();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                List<FOX3api.ConfigRebirthEffect> values = value.configRebirthEffect,
                    previous = values;
                if (values == null)
                {
                    values = new List<FOX3api.ConfigRebirthEffect>();
                }
                fieldNumber = reader.FieldNumber;
                do
                {
                    List<FOX3api.ConfigRebirthEffect> target = values;
                    token = ProtoReader.StartSubItem(reader);
                    FOX3api.ConfigRebirthEffect item = Read((FOX3api.ConfigRebirthEffect)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                previous = previous == values ? null : values;
                if (previous != null)
                    value.configRebirthEffect = previous;
                continue;
            }
            if (field != 6)
            {
            }
            else
            {
                if (value == null)
                {
                    FOX3api.ConfigTraining created = new FOX3api.ConfigTraining();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                List<FOX3api.ConfigRebirthMaterialGradeCoefficient> values = value.configRebirthMaterialGradeCoefficient,
                    previous = values;
                if (values == null)
                {
                    values = new List<FOX3api.ConfigRebirthMaterialGradeCoefficient>();
                }
                fieldNumber = reader.FieldNumber;
                do
                {
                    List<FOX3api.ConfigRebirthMaterialGradeCoefficient> target = values;
                    token = ProtoReader.StartSubItem(reader);
                    FOX3api.ConfigRebirthMaterialGradeCoefficient item = Read((FOX3api.ConfigRebirthMaterialGradeCoefficient)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                previous = previous == values ? null : values;
                if (previous != null)
                    value.configRebirthMaterialGradeCoefficient = previous;
                continue;
            }
            if (field != 7)
            {
            }
            else
            {
                if (value == null)
                {
                    FOX3api.ConfigTraining created = new FOX3api.ConfigTraining();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                List<FOX3api.ConfigRebirthMaterialStarsCoefficient> values = value.configRebirthMaterialStarsCoefficient,
                    previous = values;
                if (values == null)
                {
                    values = new List<FOX3api.ConfigRebirthMaterialStarsCoefficient>();
                }
                fieldNumber = reader.FieldNumber;
                do
                {
                    List<FOX3api.ConfigRebirthMaterialStarsCoefficient> target = values;
                    token = ProtoReader.StartSubItem(reader);
                    FOX3api.ConfigRebirthMaterialStarsCoefficient item = Read((FOX3api.ConfigRebirthMaterialStarsCoefficient)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                previous = previous == values ? null : values;
                if (previous != null)
                    value.configRebirthMaterialStarsCoefficient = previous;
                continue;
            }
            if (field != 8)
            {
            }
            else
            {
                if (value == null)
                {
                    FOX3api.ConfigTraining created = new FOX3api.ConfigTraining();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                // Field 8 uses the merge pattern of field 2 for configRebirthParameters.
                FOX3api.ConfigRebirthParameters existing = value.configRebirthParameters;
                token = ProtoReader.StartSubItem(reader);
                FOX3api.ConfigRebirthParameters read = Read(existing, reader);
                ProtoReader.EndSubItem(token, reader);
                FOX3api.ConfigRebirthParameters result = read;
                if (result != null)
                    value.configRebirthParameters = result;
                continue;
            }
            // Fields 9 and 10 use the list pattern again, for the rebirth target grade and stars
            // coefficients.
            if (field != 9)
            {
            }
            else
            {
                if (value == null)
                {
                    FOX3api.ConfigTraining created = new FOX3api.ConfigTraining();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                List<FOX3api.ConfigRebirthTargetGradeCoefficient> values = value.configRebirthTargetGradeCoefficient,
                    previous = values;
                if (values == null)
                {
                    values = new List<FOX3api.ConfigRebirthTargetGradeCoefficient>();
                }
                fieldNumber = reader.FieldNumber;
                do
                {
                    List<FOX3api.ConfigRebirthTargetGradeCoefficient> target = values;
                    token = ProtoReader.StartSubItem(reader);
                    FOX3api.ConfigRebirthTargetGradeCoefficient item = Read((FOX3api.ConfigRebirthTargetGradeCoefficient)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                previous = previous == values ? null : values;
                if (previous != null)
                    value.configRebirthTargetGradeCoefficient = previous;
                continue;
            }
            if (field != 10)
            {
            }
            else
            {
                if (value == null)
                {
                    FOX3api.ConfigTraining created = new FOX3api.ConfigTraining();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                List<FOX3api.ConfigRebirthTargetStarsCoefficient> values = value.configRebirthTargetStarsCoefficient,
                    previous = values;
                if (values == null)
                {
                    values = new List<FOX3api.ConfigRebirthTargetStarsCoefficient>();
                }
                fieldNumber = reader.FieldNumber;
                do
                {
                    List<FOX3api.ConfigRebirthTargetStarsCoefficient> target = values;
                    token = ProtoReader.StartSubItem(reader);
                    FOX3api.ConfigRebirthTargetStarsCoefficient item = Read((FOX3api.ConfigRebirthTargetStarsCoefficient)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                previous = previous == values ? null : values;
                if (previous != null)
                    value.configRebirthTargetStarsCoefficient = previous;
                continue;
            }
            if (field != 11)
            {
            }
            else
            {
                if (value == null)
                {
                    FOX3api.ConfigTraining created = new FOX3api.ConfigTraining();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                // Field 11 merges into configTrainingBase the same way fields 2 and 8 merge into
                // their members.
                FOX3api.ConfigTrainingBase existing = value.configTrainingBase;
                token = ProtoReader.StartSubItem(reader);
                FOX3api.ConfigTrainingBase read = Read(existing, reader);
                ProtoReader.EndSubItem(token, reader);
                FOX3api.ConfigTrainingBase result = read;
                if (result != null)
                    value.configTrainingBase = result;
                continue;
            }
            if (field != 12)
            {
            }
            else
            {
                if (value == null)
                {
                    FOX3api.ConfigTraining created = new FOX3api.ConfigTraining();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                List<FOX3api.ConfigTrainingRarityBonus> values = value.configTrainingRarityBonus,
                    previous = values;
                if (values == null)
                {
                    values = new List<FOX3api.ConfigTrainingRarityBonus>();
                }
                fieldNumber = reader.FieldNumber;
                do
                {
                    List<FOX3api.ConfigTrainingRarityBonus> target = values;
                    token = ProtoReader.StartSubItem(reader);
                    FOX3api.ConfigTrainingRarityBonus item = Read((FOX3api.ConfigTrainingRarityBonus)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                previous = previous == values ? null : values;
                if (previous != null)
                    value.configTrainingRarityBonus = previous;
                continue;
            }
            // Field 13 is the highest number this reader knows; any larger or unlisted number
            // falls through to the skip below.
            if (field != 13)
            {
            }
            else
            {
                if (value == null)
                {
                    FOX3api.ConfigTraining created = new FOX3api.ConfigTraining();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                List<FOX3api.ConfigTrainingSkillLottery> values = value.configTrainingSkillLottery,
                    previous = values;
                if (values == null)
                {
                    values = new List<FOX3api.ConfigTrainingSkillLottery>();
                }
                fieldNumber = reader.FieldNumber;
                do
                {
                    List<FOX3api.ConfigTrainingSkillLottery> target = values;
                    token = ProtoReader.StartSubItem(reader);
                    FOX3api.ConfigTrainingSkillLottery item = Read((FOX3api.ConfigTrainingSkillLottery)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                previous = previous == values ? null : values;
                if (previous != null)
                    value.configTrainingSkillLottery = previous;
                continue;
            }
            // Unknown fields still force creation of the instance so that the returned object is
            // never null.
            if (value == null)
            {
                FOX3api.ConfigTraining created = new FOX3api.ConfigTraining();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.SkipField();
        }
        // Covers a message with no fields at all: an empty ConfigTraining is created, registered
        // and returned, not null.
        if (value == null)
        {
            FOX3api.ConfigTraining created = new FOX3api.ConfigTraining();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes a ConfigTeamStrategy as two repeated fields: 1 for tactic points and 2 for team
    /// tactics. Both item types are written through the ConfigBaseObject overload, and
    /// Read(ConfigTeamStrategy) mirrors this with the matching Read overload and a cast.
    /// </summary>
    private static void Write(FOX3api.ConfigTeamStrategy value, ProtoWriter writer)
    {
        // A subclass of ConfigTeamStrategy is rejected through ThrowUnexpectedSubtype, since only
        // the two listed fields would be written.
        if (value.GetType() != typeof(FOX3api.ConfigTeamStrategy)) TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigTeamStrategy), value.GetType());
        List<FOX3api.ConfigTacticPoint> tacticPoints = value.configTacticPoint;
        if (tacticPoints != null)
        {
            List<FOX3api.ConfigTacticPoint> list = tacticPoints;
            foreach (FOX3api.ConfigTacticPoint item in list)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                // The cast selects the ConfigBaseObject overload of Write rather than one for the
                // item's own type, so the item's encoding is whatever that overload produces;
                // changing it changes the format that Read(ConfigTeamStrategy) must decode.
                Write((FOX3api.ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<FOX3api.ConfigTeamTactic> teamTactics = value.configTeamTactic;
        if (teamTactics != null)
        {
            List<FOX3api.ConfigTeamTactic> list = teamTactics;
            foreach (FOX3api.ConfigTeamTactic item in list)
            {
                // Team tactics use the same per-item header, with field number 2, and the same
                // ConfigBaseObject Write overload.
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write((FOX3api.ConfigBaseObject)item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Reads a ConfigTeamStrategy: field 1 entries are appended to configTacticPoint and field 2
    /// entries to configTeamTactic, each decoded through the ConfigBaseObject Read overload.
    /// </summary>
    private static FOX3api.ConfigTeamStrategy Read(FOX3api.ConfigTeamStrategy value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            List<FOX3api.ConfigTacticPoint> list, original;
            int fieldNumber;
            SubItemToken token;
            if (field != 1)
            {
            }
            else
            {
                if (value == null)
                {
                    FOX3api.ConfigTeamStrategy created = new FOX3api.ConfigTeamStrategy();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                list = value.configTacticPoint;
                original = list;
                if (list == null)
                {
                    list = new List<FOX3api.ConfigTacticPoint>();
                }
                fieldNumber = reader.FieldNumber;
                do
                {
                    List<FOX3api.ConfigTacticPoint> target = list;
                    token = ProtoReader.StartSubItem(reader);
                    // The object returned by the ConfigBaseObject overload is cast to
                    // ConfigTacticPoint; if that overload yields another type for this data, the
                    // cast throws InvalidCastException.
                    FOX3api.ConfigTacticPoint item = (FOX3api.ConfigTacticPoint)Read((FOX3api.ConfigBaseObject)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                // Same reuse check as in the other readers: a new list is assigned, while a reused
                // one already contains the appended items.
                original = original == list ? null : list;
                if (original != null)
                    value.configTacticPoint = original;
                continue;
            }
            if (field != 2)
            {
            }
            else
            {
                if (value == null)
                {
                    FOX3api.ConfigTeamStrategy created = new FOX3api.ConfigTeamStrategy();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                List<FOX3api.ConfigTeamTactic> values = value.configTeamTactic,
                    previous = values;
                if (values == null)
                {
                    values = new List<FOX3api.ConfigTeamTactic>();
                }
                fieldNumber = reader.FieldNumber;
                do
                {
                    List<FOX3api.ConfigTeamTactic> target = values;
                    token = ProtoReader.StartSubItem(reader);
                    // As for field 1, the base-type Read result must actually be a
                    // ConfigTeamTactic, or the cast throws InvalidCastException.
                    FOX3api.ConfigTeamTactic item = (FOX3api.ConfigTeamTactic)Read((FOX3api.ConfigBaseObject)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                previous = previous == values ? null : values;
                if (previous != null)
                    value.configTeamTactic = previous;
                continue;
            }
            // Field numbers other than 1 and 2 are skipped after the instance is ensured, so
            // unknown data neither fails the read nor leaves the result null.
            if (value == null)
            {
                FOX3api.ConfigTeamStrategy created = new FOX3api.ConfigTeamStrategy();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.SkipField();
        }
        // An empty message still yields a new, registered ConfigTeamStrategy whose two lists are
        // left as the constructor set them.
        if (value == null)
        {
            FOX3api.ConfigTeamStrategy created = new FOX3api.ConfigTeamStrategy();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
}
