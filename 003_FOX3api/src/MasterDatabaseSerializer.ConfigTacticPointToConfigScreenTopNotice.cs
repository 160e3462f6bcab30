/*
 * Converts several configuration types to and from the protobuf wire format by hand, with one
 * static Write and one static Read per type on the shared serializer class. Each Write first
 * rejects any object whose runtime type is not exactly the declared type. It then emits only
 * fields that differ from their zero, null or first-enum default, each as a field number plus a
 * wire type. Each Read loops over incoming field headers, creates the target object on first need
 * and assigns the matching member. It skips numbers it does not know and always returns a non-null
 * instance. A Write and the Read for the same type must agree on every field number and every
 * enum-to-integer mapping, or data written by one is misread by the other.
 */
using FOX3api;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Runtime.CompilerServices;

public sealed partial class MasterDatabaseSerializer : TypeModel
{
	/// <summary>
	/// Fills a ConfigTacticPoint from the reader, either into the instance passed in or into a new
	/// one created on demand. Fields absent from the input keep whatever value the object already
	/// had, so passing a populated object merges rather than replaces. Field numbers 1 to 6 are the
	/// wire contract; they follow the members' alphabetical order, but changing any number would
	/// misread existing data.
	/// </summary>
	private static ConfigTacticPoint Read(ConfigTacticPoint obj, ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns the next field number, or 0 once the message or group ends,
		// which stops the loop. Fields may arrive in any order and may repeat; for a repeated
		// scalar the last value read wins.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
            case 1:
            {
                // The object is created lazily inside each case, so a null argument still yields
                // an instance as soon as any field arrives. NoteObject registers the new instance
                // with the reader before any member is assigned.
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigTacticPoint(), source);
                }
                // The value is assigned even when it is 0. An explicit zero on the wire therefore
                // overwrites a non-zero value in an object passed in, while an absent field leaves
                // it alone.
                num = source.ReadInt32();
                obj.balance = num;
                break;
            }

            case 2:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigTacticPoint(), source);
                }
                // Wire integers 0 to 4 map to PASS, DRIBBLE, SHOOT, DEFENSE and PHYSICAL in that
                // order. The mapping is explicit rather than a cast, so the enum's own numeric
                // values do not matter, but a writer for this field must use the same table. For
                // example, a wire value of 2 becomes SHOOT.
                num = source.ReadInt32();
                switch (num)
                {
                    case 0:
                        {
                            obj.kadaiType = ConfigPlayerPrimaryParameter.PASS;
                            break;
                        }
                    case 1:
                        {
                            obj.kadaiType = ConfigPlayerPrimaryParameter.DRIBBLE;
                            break;
                        }
                    case 2:
                        {
                            obj.kadaiType = ConfigPlayerPrimaryParameter.SHOOT;
                            break;
                        }
                    case 3:
                        {
                            obj.kadaiType = ConfigPlayerPrimaryParameter.DEFENSE;
                            break;
                        }
                    case 4:
                        {
                            obj.kadaiType = ConfigPlayerPrimaryParameter.PHYSICAL;
                            break;
                        }
                    default:
                        {
                            // Any wire integer outside 0 to 4, such as 7 or -1, raises an
                            // exception from the reader instead of storing an undefined enum
                            // value, so the whole Read fails.
                            source.ThrowEnumException(typeof(ConfigPlayerPrimaryParameter), num);
                            break;
                        }
                }
                break;
            }

            case 3:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigTacticPoint(), source);
                }
                num = source.ReadInt32();
                obj.power = num;
                break;
            }

            case 4:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigTacticPoint(), source);
                }
                num = source.ReadInt32();
                obj.speed = num;
                break;
            }

            case 5:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigTacticPoint(), source);
                }
                num = source.ReadInt32();
                obj.stars = num;
                break;
            }

            case 6:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigTacticPoint(), source);
                }
                num = source.ReadInt32();
                obj.technique = num;
                break;
            }

            // Unknown field numbers are still consumed with SkipField, which advances past the
            // value according to its wire type. Without the skip, the next ReadFieldHeader would
            // start in the middle of that value. Creating the object here too keeps the never-null
            // result even when only unknown fields are present.
            default:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigTacticPoint(), source);
                }
                source.SkipField();
                break;
            }
			}
		}
		// An empty message never enters the loop. Creating the object here means a zero-length
		// input still returns a default instance rather than null.
		if (obj == null)
        {
            ProtoReader.NoteObject(obj = new ConfigTacticPoint(), source);
        }
        return obj;
	}

    /// <summary>
    /// Writes only the fields that differ from their defaults (LESS_THAN, ADD, SELF, null). The
    /// matching Read leaves absent fields untouched. The class's initial field values must equal
    /// these defaults, or a round trip changes the object.
    /// </summary>
    private static void Write(ConfigKadaiCondition obj, ProtoWriter dest)
    {
        // The check compares exact types, so an instance of a derived class is rejected before
        // anything is written, not serialized as the base type.
        if (obj.GetType() != typeof(ConfigKadaiCondition))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigKadaiCondition), obj.GetType());
        }
        ConfigKadaiOperatorType configKadaiOperatorType = obj.checkType;
        if (configKadaiOperatorType != ConfigKadaiOperatorType.LESS_THAN)
        {
            // The header for field 1 with varint wire type is the single byte 0x08, from (1 << 3)
            // | 0. For example, GREATER_THAN is written as 0x08 0x01.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            switch (configKadaiOperatorType)
            {
                case ConfigKadaiOperatorType.LESS_THAN:
                    {
                        ProtoWriter.WriteInt32(0, dest);
                        break;
                    }
                case ConfigKadaiOperatorType.GREATER_THAN:
                    {
                        ProtoWriter.WriteInt32(1, dest);
                        break;
                    }
                case ConfigKadaiOperatorType.LESS_EQUAL:
                    {
                        ProtoWriter.WriteInt32(2, dest);
                        break;
                    }
                case ConfigKadaiOperatorType.GREATER_EQUAL:
                    {
                        ProtoWriter.WriteInt32(3, dest);
                        break;
                    }
                case ConfigKadaiOperatorType.NOT_EQUAL:
                    {
                        ProtoWriter.WriteInt32(4, dest);
                        break;
                    }
                case ConfigKadaiOperatorType.EQUAL:
                    {
                        ProtoWriter.WriteInt32(5, dest);
                        break;
                    }
                case ConfigKadaiOperatorType.INCLUDED_IN:
                    {
                        ProtoWriter.WriteInt32(6, dest);
                        break;
                    }
                default:
                    {
                        ProtoWriter.ThrowEnumException(dest, configKadaiOperatorType);
                        break;
                    }
            }
        }
        // A null string counts as absent and writes nothing. Any non-null value is written as
        // field 2 with the String wire type, which is a length prefix followed by the UTF-8 bytes;
        // the header byte is (2 << 3) | 2 = 0x12.
        string checkValue = obj.checkValue;
        if (checkValue != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(checkValue, dest);
        }
        // Only SUBTRACT reaches the switch, because ADD is the omitted default. So in practice
        // field 3 is written as header 0x18 followed by 0x01.
        ConfigKadaiArithmeticOperator configKadaiArithmeticOperator = obj.conditionOperator;
        if (configKadaiArithmeticOperator != ConfigKadaiArithmeticOperator.ADD)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            switch (configKadaiArithmeticOperator)
            {
                case ConfigKadaiArithmeticOperator.ADD:
                    {
                        ProtoWriter.WriteInt32(0, dest);
                        break;
                    }
                case ConfigKadaiArithmeticOperator.SUBTRACT:
                    {
                        ProtoWriter.WriteInt32(1, dest);
                        break;
                    }
                default:
                    {
                        ProtoWriter.ThrowEnumException(dest, configKadaiArithmeticOperator);
                        break;
                    }
            }
        }
        // operand1 and operand2 share one enum and one mapping, SELF = 0 and OPPONENT = 1, but
        // they go to separate fields 4 and 6. Swapping those numbers would exchange the two
        // operands on read.
        ConfigKadaiConditionOperand configKadaiConditionOperand = obj.operand1;
        if (configKadaiConditionOperand != ConfigKadaiConditionOperand.SELF)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            switch (configKadaiConditionOperand)
            {
                case ConfigKadaiConditionOperand.SELF:
                    {
                        ProtoWriter.WriteInt32(0, dest);
                        break;
                    }
                case ConfigKadaiConditionOperand.OPPONENT:
                    {
                        ProtoWriter.WriteInt32(1, dest);
                        break;
                    }
                default:
                    {
                        ProtoWriter.ThrowEnumException(dest, configKadaiConditionOperand);
                        break;
                    }
            }
        }
        // The parameter string is written independently of operand1. A null parameter is omitted
        // even when operand1 itself is OPPONENT.
        string operand1Parameter = obj.operand1Parameter;
        if (operand1Parameter != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(operand1Parameter, dest);
        }
        ConfigKadaiConditionOperand configKadaiConditionOperand2 = obj.operand2;
        if (configKadaiConditionOperand2 != ConfigKadaiConditionOperand.SELF)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            switch (configKadaiConditionOperand2)
            {
                case ConfigKadaiConditionOperand.SELF:
                    {
                        ProtoWriter.WriteInt32(0, dest);
                        break;
                    }
                case ConfigKadaiConditionOperand.OPPONENT:
                    {
                        ProtoWriter.WriteInt32(1, dest);
                        break;
                    }
                default:
                    {
                        ProtoWriter.ThrowEnumException(dest, configKadaiConditionOperand2);
                        break;
                    }
            }
        }
        string operand2Parameter = obj.operand2Parameter;
        if (operand2Parameter != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(operand2Parameter, dest);
        }
    }

    /// <summary>
    /// Reads a ConfigKadaiCondition using the same field numbers and enum tables as its Write.
    /// Fields that are absent keep the object's current or initial values, and unknown fields are
    /// skipped. The method returns a new instance when obj is null and the input is empty.
    /// </summary>
    private static ConfigKadaiCondition Read(ConfigKadaiCondition obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigKadaiCondition(), source);
                }
                num = source.ReadInt32();
                // The table must mirror the Write: 0 to 6 in the order LESS_THAN, GREATER_THAN,
                // LESS_EQUAL, GREATER_EQUAL, NOT_EQUAL, EQUAL, INCLUDED_IN. A wire value of 6
                // becomes INCLUDED_IN, and 7 throws.
                switch (num)
                {
                    case 0:
                        {
                            obj.checkType = ConfigKadaiOperatorType.LESS_THAN;
                            break;
                        }
                    case 1:
                        {
                            obj.checkType = ConfigKadaiOperatorType.GREATER_THAN;
                            break;
                        }
                    case 2:
                        {
                            obj.checkType = ConfigKadaiOperatorType.LESS_EQUAL;
                            break;
                        }
                    case 3:
                        {
                            obj.checkType = ConfigKadaiOperatorType.GREATER_EQUAL;
                            break;
                        }
                    case 4:
                        {
                            obj.checkType = ConfigKadaiOperatorType.NOT_EQUAL;
                            break;
                        }
                    case 5:
                        {
                            obj.checkType = ConfigKadaiOperatorType.EQUAL;
                            break;
                        }
                    case 6:
                        {
                            obj.checkType = ConfigKadaiOperatorType.INCLUDED_IN;
                            break;
                        }
                    default:
                        {
                            source.ThrowEnumException(typeof(ConfigKadaiOperatorType), num);
                            break;
                        }
                }
                break;
            }

            case 2:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigKadaiCondition(), source);
                }
                // A string arriving on the wire is assigned as read. The null check keeps an
                // existing checkValue in place if the reader yields no string.
                string text = source.ReadString();
                if (text != null)
                {
                    obj.checkValue = text;
                }
                break;
            }

            case 3:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigKadaiCondition(), source);
                }
                // Only 0 and 1 are accepted here; any other integer throws and aborts the whole
                // Read.
                num = source.ReadInt32();
                switch (num)
                {
                    case 0:
                        {
                            obj.conditionOperator = ConfigKadaiArithmeticOperator.ADD;
                            break;
                        }
                    case 1:
                        {
                            obj.conditionOperator = ConfigKadaiArithmeticOperator.SUBTRACT;
                            break;
                        }
                    default:
                        {
                            source.ThrowEnumException(typeof(ConfigKadaiArithmeticOperator), num);
                            break;
                        }
                }
                break;
            }

            case 4:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigKadaiCondition(), source);
                }
                // Field 4 fills operand1 and field 6 fills operand2 with the same mapping. Mixing
                // the two case numbers up would swap the operands.
                num = source.ReadInt32();
                switch (num)
                {
                    case 0:
                        {
                            obj.operand1 = ConfigKadaiConditionOperand.SELF;
                            break;
                        }
                    case 1:
                        {
                            obj.operand1 = ConfigKadaiConditionOperand.OPPONENT;
                            break;
                        }
                    default:
                        {
                            source.ThrowEnumException(typeof(ConfigKadaiConditionOperand), num);
                            break;
                        }
                }
                break;
            }

            case 5:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigKadaiCondition(), source);
                }
                string text = source.ReadString();
                if (text != null)
                {
                    obj.operand1Parameter = text;
                }
                break;
            }

            case 6:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigKadaiCondition(), source);
                }
                num = source.ReadInt32();
                switch (num)
                {
                    case 0:
                        {
                            obj.operand2 = ConfigKadaiConditionOperand.SELF;
                            break;
                        }
                    case 1:
                        {
                            obj.operand2 = ConfigKadaiConditionOperand.OPPONENT;
                            break;
                        }
                    default:
                        {
                            source.ThrowEnumException(typeof(ConfigKadaiConditionOperand), num);
                            break;
                        }
                }
                break;
            }

            case 7:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigKadaiCondition(), source);
                }
                // Field 7 is the last known number; anything above it falls to the default branch
                // and is skipped.
                string text = source.ReadString();
                if (text != null)
                {
                    obj.operand2Parameter = text;
                }
                break;
            }

            default:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigKadaiCondition(), source);
                }
                source.SkipField();
                break;
            }
			}
		}
		if (obj == null)
        {
            ProtoReader.NoteObject(obj = new ConfigKadaiCondition(), source);
        }
        return obj;
	}

    /// <summary>
    /// Writes a ConfigKadaiFilter, omitting a null category and any id, rarity or manager id equal
    /// to 0. On read, a value of 0 therefore comes back as whatever the fresh object holds. For
    /// example, kadaiItemId = 150 is written as header 0x10 (2 &lt;&lt; 3 | 0) followed by the
    /// varint 0x96 0x01.
    /// </summary>
    private static void Write(ConfigKadaiFilter obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(ConfigKadaiFilter))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigKadaiFilter), obj.GetType());
        }
        string kadaiItemCategory = obj.kadaiItemCategory;
        if (kadaiItemCategory != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(kadaiItemCategory, dest);
        }
        int kadaiItemId = obj.kadaiItemId;
        // Zero is the omitted default, but negative values are still written. With WriteInt32
        // under the varint wire type, a negative number is sign-extended and takes ten bytes on
        // the wire.
        if (kadaiItemId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(kadaiItemId, dest);
        }
        int kadaiItemRarity = obj.kadaiItemRarity;
        if (kadaiItemRarity != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(kadaiItemRarity, dest);
        }
        int kadaiManagerId = obj.kadaiManagerId;
        if (kadaiManagerId != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(kadaiManagerId, dest);
        }
    }

    /// <summary>
    /// Reads a ConfigKadaiFilter: field 1 is the category string, and fields 2 to 4 are int32 ids
    /// matching the Write. Unknown numbers are skipped, and the result is never null.
    /// </summary>
    private static ConfigKadaiFilter Read(ConfigKadaiFilter obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigKadaiFilter(), source);
                }
                string text = source.ReadString();
                if (text != null)
                {
                    obj.kadaiItemCategory = text;
                }
                break;
            }

            case 2:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigKadaiFilter(), source);
                }
                // ReadInt32 decodes the varint back to a signed 32-bit value. The ten-byte form
                // written for a negative id therefore returns the same negative number.
                num = source.ReadInt32();
                obj.kadaiItemId = num;
                break;
            }

            case 3:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigKadaiFilter(), source);
                }
                num = source.ReadInt32();
                obj.kadaiItemRarity = num;
                break;
            }

            case 4:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigKadaiFilter(), source);
                }
                num = source.ReadInt32();
                obj.kadaiManagerId = num;
                break;
            }

            default:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigKadaiFilter(), source);
                }
                source.SkipField();
                break;
            }
			}
		}
		if (obj == null)
        {
            ProtoReader.NoteObject(obj = new ConfigKadaiFilter(), source);
        }
        return obj;
	}

    /// <summary>
    /// Writes a ConfigShopItem with fields 1 to 4 in the same order the Read expects. Integer
    /// fields equal to 0 are omitted, as is the default CURRENCY price type.
    /// </summary>
    private static void Write(ConfigShopItem obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(ConfigShopItem))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigShopItem), obj.GetType());
        }
        int gameItemId = obj.gameItemId;
        if (gameItemId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(gameItemId, dest);
        }
        // A price of 0 is not written. After a round trip it equals the reader's fresh-object
        // value, so a distinct free price is not representable unless that initial value is 0.
        int price = obj.price;
        if (price != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(price, dest);
        }
        // Only CURRENCY has a wire number, so any other priceType throws here. CURRENCY itself is
        // the default and is omitted, so field 3 is written only for values that fail.
        ConfigShopCostType configShopCostType = obj.priceType;
        if (configShopCostType != ConfigShopCostType.CURRENCY)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            switch (configShopCostType)
            {
                case ConfigShopCostType.CURRENCY:
                    {
                        ProtoWriter.WriteInt32(0, dest);
                        break;
                    }
                default:
                    {
                        ProtoWriter.ThrowEnumException(dest, configShopCostType);
                        break;
                    }
            }
        }
        int shopId = obj.shopId;
        if (shopId != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(shopId, dest);
        }
    }

    /// <summary>
    /// Reads a ConfigShopItem. Integer fields are copied as read, and field 3 accepts only the
    /// value mapped to CURRENCY.
    /// </summary>
    private static ConfigShopItem Read(ConfigShopItem obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigShopItem(), source);
                }
                num = source.ReadInt32();
                obj.gameItemId = num;
                break;
            }

            case 2:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigShopItem(), source);
                }
                num = source.ReadInt32();
                obj.price = num;
                break;
            }

            case 3:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigShopItem(), source);
                }
                num = source.ReadInt32();
                // Wire value 0 maps to CURRENCY; every other integer, including 1, throws through
                // the reader.
                switch (num)
                {
                    case 0:
                        {
                            obj.priceType = ConfigShopCostType.CURRENCY;
                            break;
                        }
                    default:
                        {
                            source.ThrowEnumException(typeof(ConfigShopCostType), num);
                            break;
                        }
                }
                break;
            }

            case 4:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigShopItem(), source);
                }
                num = source.ReadInt32();
                obj.shopId = num;
                break;
            }

            default:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigShopItem(), source);
                }
                source.SkipField();
                break;
            }
			}
		}
		if (obj == null)
        {
            ProtoReader.NoteObject(obj = new ConfigShopItem(), source);
        }
        return obj;
	}

    /// <summary>
    /// Writes the ten display strings of ConfigSelectionInfo as fields 1 to 10, each skipped when
    /// null. All of these numbers are below 16, so each header fits in one byte. For example, field
    /// 10 with the String wire type is (10 &lt;&lt; 3) | 2 = 82, written as 0x52.
    /// </summary>
    private static void Write(ConfigSelectionInfo obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(ConfigSelectionInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigSelectionInfo), obj.GetType());
        }
        string iconLevelTextColor = obj.iconLevelTextColor;
        if (iconLevelTextColor != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(iconLevelTextColor, dest);
        }
        string iconPlateColor = obj.iconPlateColor;
        if (iconPlateColor != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(iconPlateColor, dest);
        }
        string iconRateBarColor = obj.iconRateBarColor;
        if (iconRateBarColor != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(iconRateBarColor, dest);
        }
        string itemCreditText = obj.itemCreditText;
        if (itemCreditText != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(itemCreditText, dest);
        }
        string itemCreditTextColor = obj.itemCreditTextColor;
        if (itemCreditTextColor != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(itemCreditTextColor, dest);
        }
        string itemEmblemBgType = obj.itemEmblemBgType;
        if (itemEmblemBgType != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(itemEmblemBgType, dest);
        }
        string itemPlateColor = obj.itemPlateColor;
        if (itemPlateColor != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(itemPlateColor, dest);
        }
        string itemPlayerNameTextColor = obj.itemPlayerNameTextColor;
        if (itemPlayerNameTextColor != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            ProtoWriter.WriteString(itemPlayerNameTextColor, dest);
        }
        string itemRateBarColor = obj.itemRateBarColor;
        if (itemRateBarColor != null)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            ProtoWriter.WriteString(itemRateBarColor, dest);
        }
        string itemTeamNameTextColor = obj.itemTeamNameTextColor;
        if (itemTeamNameTextColor != null)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
            ProtoWriter.WriteString(itemTeamNameTextColor, dest);
        }
    }

    /// <summary>
    /// Reads the ten string fields back under the same numbers 1 to 10, each assigned only when the
    /// reader yields a string. Moving a number in either this Read or the Write alone would put one
    /// colour or text into another member.
    /// </summary>
    private static ConfigSelectionInfo Read(ConfigSelectionInfo obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigSelectionInfo(), source);
                }
                string text = source.ReadString();
                if (text != null)
                {
                    obj.iconLevelTextColor = text;
                }
                break;
            }

            case 2:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigSelectionInfo(), source);
                }
                string text = source.ReadString();
                if (text != null)
                {
                    obj.iconPlateColor = text;
                }
                break;
            }

            case 3:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigSelectionInfo(), source);
                }
                string text = source.ReadString();
                if (text != null)
                {
                    obj.iconRateBarColor = text;
                }
                break;
            }

            case 4:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigSelectionInfo(), source);
                }
                string text = source.ReadString();
                if (text != null)
                {
                    obj.itemCreditText = text;
                }
                break;
            }

            case 5:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigSelectionInfo(), source);
                }
                string text = source.ReadString();
                if (text != null)
                {
                    obj.itemCreditTextColor = text;
                }
                break;
            }

            case 6:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigSelectionInfo(), source);
                }
                string text = source.ReadString();
                if (text != null)
                {
                    obj.itemEmblemBgType = text;
                }
                break;
            }

            case 7:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigSelectionInfo(), source);
                }
                string text = source.ReadString();
                if (text != null)
                {
                    obj.itemPlateColor = text;
                }
                break;
            }

            case 8:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigSelectionInfo(), source);
                }
                string text = source.ReadString();
                if (text != null)
                {
                    obj.itemPlayerNameTextColor = text;
                }
                break;
            }

            case 9:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigSelectionInfo(), source);
                }
                string text = source.ReadString();
                if (text != null)
                {
                    obj.itemRateBarColor = text;
                }
                break;
            }

            // Field 10 is the highest known number, so any higher field goes to the default branch
            // and is skipped.
            case 10:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigSelectionInfo(), source);
                }
                string text = source.ReadString();
                if (text != null)
                {
                    obj.itemTeamNameTextColor = text;
                }
                break;
            }

            default:
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigSelectionInfo(), source);
                }
                source.SkipField();
                break;
            }
			}
		}
		if (obj == null)
        {
            ProtoReader.NoteObject(obj = new ConfigSelectionInfo(), source);
        }
        return obj;
	}

    /// <summary>
    /// Writes ConfigSE as a single optional string in field 1, with header byte 0x0A. A null name
    /// produces an empty message.
    /// </summary>
    private static void Write(ConfigSE obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(ConfigSE))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigSE), obj.GetType());
        }
        string name = obj.name;
        if (name != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(name, dest);
        }
    }

    /// <summary>
    /// Reads ConfigSE with an if/else instead of a switch because only field 1 is known. Every
    /// other number is skipped, and the object is still created so the result is never null.
    /// </summary>
    private static ConfigSE Read(ConfigSE obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigSE(), source);
                }
                source.SkipField();
            }
            else
            {
                if (obj == null)
                {
                    ProtoReader.NoteObject(obj = new ConfigSE(), source);
                }
                // For example, the bytes 0x0A 0x02 0x61 0x62 arrive as field 1 with a two-byte
                // payload and set name to "ab".
                string text = source.ReadString();
                if (text != null)
                {
                    obj.name = text;
                }
            }
        }
        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new ConfigSE(), source);
        }
        return obj;
    }

    /// <summary>
    /// Writes ConfigScreenTopNotice as one optional int32 in field 1. A value of 0 is omitted, so a
    /// reader sees an empty message and keeps its fresh-object value.
    /// </summary>
    private static void Write(ConfigScreenTopNotice obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(ConfigScreenTopNotice))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ConfigScreenTopNotice), obj.GetType());
        }
        int leastStarLvThreshold = obj.leastStarLvThreshold;
        // A non-zero value such as 3 is written as header 0x08 followed by 0x03. A negative value
        // is still written, taking ten bytes as a sign-extended varint.
        if (leastStarLvThreshold != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(leastStarLvThreshold, dest);
        }
    }
}
