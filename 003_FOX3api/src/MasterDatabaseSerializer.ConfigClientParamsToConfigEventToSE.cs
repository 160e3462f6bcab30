/*
 * Converts several configuration message types to and from the protocol-buffers wire format
 * through static Write and Read overloads on a TypeModel subclass. Each Write first checks that
 * the object is exactly the declared type. It then emits fields in ascending field-number order,
 * leaving out nulls and zeros so that an absent field stands for the default. Each Read pulls
 * field headers from a ProtoReader until it gets zero or less, dispatches on the field number,
 * creates the target object on first need, hands it to the reader, and skips numbers it does not
 * know. For any one type, Read and Write must agree on field numbers and wire types, or values
 * land in the wrong members or fail to decode.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

#pragma warning disable 1591

public sealed partial class MasterDatabaseSerializer : TypeModel {
	/// <summary>
	/// Builds or fills a ConfigClientParams from the reader. A non-null instance passed in is
	/// updated in place, so fields absent from the input keep their current values; a null instance
	/// is replaced by a new object at the first field seen. Field numbers 1 to 11 map to members:
	/// for example, header 4 reads a string into gachaShareMessagePattern and header 8 reads a
	/// float into teamRatingCoefficient.
	/// </summary>
	private static FOX3api.ConfigClientParams Read (FOX3api.ConfigClientParams instance, ProtoReader source)
	{
		int num;
		// ReadFieldHeader yields the next field number and reports zero at the end of the message,
		// so the loop consumes every field present. If the same number appears twice, the member
		// is simply assigned again, and the later value wins.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			// These locals are declared per iteration and shared by every branch of the same value
			// type, so they carry nothing from one field to the next.
			float num2;
			bool flag;
			string text;
			if (num == 1)
			{
				// Every branch repeats this lazy creation because the caller may pass null, and
				// the object must exist before any member is assigned.
				if (instance == null)
				{
					FOX3api.ConfigClientParams configClientParams = new FOX3api.ConfigClientParams();
					// The new object is handed to the reader as soon as it is created, before any
					// of its fields are filled. Every creation point in this file does the same,
					// including the empty-message path after the loop.
					ProtoReader.NoteObject(configClientParams, source);
					instance = configClientParams;
				}
				// Field 1 is read as a single-precision float, the same encoding the Write methods
				// here use with WireType.Fixed32.
				num2 = source.ReadSingle();
				instance.bannerRotateSpeed = num2;
			}
			else
			{
				if (num == 2)
				{
					if (instance == null)
					{
						FOX3api.ConfigClientParams configClientParams2 = new FOX3api.ConfigClientParams();
						ProtoReader.NoteObject(configClientParams2, source);
						instance = configClientParams2;
					}
					// Fields 2 and 3 both read a boolean into separate flags. The shared local
					// flag is overwritten each time, and only the assignment that follows matters.
					flag = source.ReadBoolean();
					instance.disableFriendInvite = flag;
				}
				else
				{
					if (num == 3)
					{
						if (instance == null)
						{
							FOX3api.ConfigClientParams configClientParams3 = new FOX3api.ConfigClientParams();
							ProtoReader.NoteObject(configClientParams3, source);
							instance = configClientParams3;
						}
						flag = source.ReadBoolean();
						instance.disableSerialCode = flag;
					}
					else
					{
						if (num == 4)
						{
							if (instance == null)
							{
								FOX3api.ConfigClientParams configClientParams4 = new FOX3api.ConfigClientParams();
								ProtoReader.NoteObject(configClientParams4, source);
								instance = configClientParams4;
							}
							text = source.ReadString();
							// If ReadString yields null, the existing message pattern is left
							// untouched rather than cleared, so a merged instance keeps its
							// earlier value.
							if (text != null)
							{
								instance.gachaShareMessagePattern = text;
							}
						}
						else
						{
							// num3 is declared at this depth because only the branches below it,
							// fields 5, 6, 9 and 11, read 32-bit integers.
							int num3;
							if (num == 5)
							{
								if (instance == null)
								{
									FOX3api.ConfigClientParams configClientParams5 = new FOX3api.ConfigClientParams();
									ProtoReader.NoteObject(configClientParams5, source);
									instance = configClientParams5;
								}
								num3 = source.ReadInt32();
								instance.highRarityKadai = num3;
							}
							else
							{
								if (num == 6)
								{
									if (instance == null)
									{
										FOX3api.ConfigClientParams configClientParams6 = new FOX3api.ConfigClientParams();
										ProtoReader.NoteObject(configClientParams6, source);
										instance = configClientParams6;
									}
									num3 = source.ReadInt32();
									instance.highRarityPlayer = num3;
								}
								else
								{
									if (num == 7)
									{
										if (instance == null)
										{
											FOX3api.ConfigClientParams configClientParams7 = new FOX3api.ConfigClientParams();
											ProtoReader.NoteObject(configClientParams7, source);
											instance = configClientParams7;
										}
										text = source.ReadString();
										if (text != null)
										{
											instance.inviteUserMessagePattern = text;
										}
									}
									else
									{
										if (num == 8)
										{
											if (instance == null)
											{
												FOX3api.ConfigClientParams configClientParams8 = new FOX3api.ConfigClientParams();
												ProtoReader.NoteObject(configClientParams8, source);
												instance = configClientParams8;
											}
											num2 = source.ReadSingle();
											instance.teamRatingCoefficient = num2;
										}
										else
										{
											if (num == 9)
											{
												if (instance == null)
												{
													FOX3api.ConfigClientParams configClientParams9 = new FOX3api.ConfigClientParams();
													ProtoReader.NoteObject(configClientParams9, source);
													instance = configClientParams9;
												}
												num3 = source.ReadInt32();
												instance.triggerRateMyAppHPVisitCount = num3;
											}
											else
											{
												if (num == 10)
												{
													if (instance == null)
													{
														FOX3api.ConfigClientParams configClientParams10 = new FOX3api.ConfigClientParams();
														ProtoReader.NoteObject(configClientParams10, source);
														instance = configClientParams10;
													}
													text = source.ReadString();
													if (text != null)
													{
														instance.triggerRateMyAppLvlCSV = text;
													}
												}
												else
												{
													if (num == 11)
													{
														if (instance == null)
														{
															FOX3api.ConfigClientParams configClientParams11 = new FOX3api.ConfigClientParams();
															ProtoReader.NoteObject(configClientParams11, source);
															instance = configClientParams11;
														}
														num3 = source.ReadInt32();
														instance.tutorialGachaGroupId = num3;
													}
													else
													{
														// Any other positive field number, such as 12,
														// reaches this branch. The object is still created,
														// so a message holding only unknown fields yields an
														// instance, and the field's payload is then
														// discarded.
														if (instance == null)
														{
															FOX3api.ConfigClientParams configClientParams12 = new FOX3api.ConfigClientParams();
															ProtoReader.NoteObject(configClientParams12, source);
															instance = configClientParams12;
														}
														// SkipField consumes the current field's payload
														// according to its wire type, which keeps the reader
														// aligned on the next header; without it, the loop
														// would misread payload bytes as a header.
														source.SkipField();
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Reached with null only when the caller passed null and the input held no fields at all,
		// for example a zero-length message. An empty object is then created, so callers do not
		// receive null.
		bool flag2 = instance == null;
		if (flag2)
		{
			FOX3api.ConfigClientParams configClientParams13 = new FOX3api.ConfigClientParams();
			ProtoReader.NoteObject(configClientParams13, source);
			instance = configClientParams13;
		}
		// The returned object is either the caller's instance, updated, or one created in this
		// method.
		return instance;
	}
	/// <summary>
	/// Writes ConfigDefaultUserName as a single optional string in field 1. A null name produces no
	/// bytes at all, so the message is empty on the wire.
	/// </summary>
	private static void Write (FOX3api.ConfigDefaultUserName instance, ProtoWriter dest)
	{
		// Only the exact type is accepted; a subclass instance is rejected through
		// ThrowUnexpectedSubtype. A null instance fails here at GetType, so callers must pass a
		// non-null object.
		bool flag = instance.GetType() != typeof(FOX3api.ConfigDefaultUserName);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigDefaultUserName), instance.GetType());
		}
		string text = instance.name;
		// Only null is skipped: an empty string is still written as field 1 with length zero.
		bool flag2 = text == null;
		if (!flag2)
		{
			// The header byte for field 1 with the string wire type is (1 << 3) | 2 = 10. It is
			// followed by the byte length of the string and then its bytes.
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(text, dest);
		}
	}
	/// <summary>
	/// Mirrors the writer above: field 1 is read back into name, and any other field number is
	/// skipped, so input carrying extra fields still loads.
	/// </summary>
	private static FOX3api.ConfigDefaultUserName Read (FOX3api.ConfigDefaultUserName instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					FOX3api.ConfigDefaultUserName configDefaultUserName = new FOX3api.ConfigDefaultUserName();
					ProtoReader.NoteObject(configDefaultUserName, source);
					instance = configDefaultUserName;
				}
				string text = source.ReadString();
				// A null read leaves name at whatever value the instance already holds.
				if (text != null)
				{
					instance.name = text;
				}
			}
			else
			{
				// Unknown numbers still force creation of the object, so the result is non-null
				// even when the only fields present are ones this reader ignores.
				if (instance == null)
				{
					FOX3api.ConfigDefaultUserName configDefaultUserName2 = new FOX3api.ConfigDefaultUserName();
					ProtoReader.NoteObject(configDefaultUserName2, source);
					instance = configDefaultUserName2;
				}
				source.SkipField();
			}
		}
		// Covers the empty message with a null caller instance, returning a fresh object whose
		// name was never assigned here.
		bool flag = instance == null;
		if (flag)
		{
			FOX3api.ConfigDefaultUserName configDefaultUserName3 = new FOX3api.ConfigDefaultUserName();
			ProtoReader.NoteObject(configDefaultUserName3, source);
			instance = configDefaultUserName3;
		}
		return instance;
	}
	/// <summary>
	/// Emits the 22 members of ConfigPvpLeagueDivision as fields 1 to 22: one string, nine
	/// integers, seven floats for fields 11 to 17, and five integers for fields 18 to 22. Every
	/// member equal to its type's zero or null is left out, so a division with all-zero values and
	/// a null name writes nothing.
	/// </summary>
	private static void Write (FOX3api.ConfigPvpLeagueDivision instance, ProtoWriter dest)
	{
		bool flag = instance.GetType() != typeof(FOX3api.ConfigPvpLeagueDivision);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigPvpLeagueDivision), instance.GetType());
		}
		string text = instance.leagueName;
		bool flag2 = text == null;
		if (!flag2)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(text, dest);
		}
		// Zero is treated as not set and omitted. Read assigns only fields that are present, so on
		// a fresh object an omitted member keeps whatever value it holds before any field is read.
		int num = instance.matchLossByPkPoint;
		bool flag3 = num == 0;
		if (!flag3)
		{
			// Worked example: matchLossByPkPoint = 3 gives header (2 << 3) | 0 = 16 followed by
			// the variant byte 3, two bytes in all.
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		}
		int num2 = instance.matchLossPoint;
		bool flag4 = num2 == 0;
		if (!flag4)
		{
			// Negative integers are still written. Under the protobuf int32 encoding, a negative
			// value written as a variant takes ten bytes because it is sign-extended to 64 bits.
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num2, dest);
		}
		int num3 = instance.matchWinByPkPoint;
		bool flag5 = num3 == 0;
		if (!flag5)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num3, dest);
		}
		int num4 = instance.matchWinPoint;
		bool flag6 = num4 == 0;
		if (!flag6)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num4, dest);
		}
		int num5 = instance.numberOfUsersToRankDown;
		bool flag7 = num5 == 0;
		if (!flag7)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num5, dest);
		}
		int num6 = instance.numberOfUsersToRankUp;
		bool flag8 = num6 == 0;
		if (!flag8)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num6, dest);
		}
		int num7 = instance.percentageOfUsersToRankDown;
		bool flag9 = num7 == 0;
		if (!flag9)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num7, dest);
		}
		int num8 = instance.percentageOfUsersToRankUp;
		bool flag10 = num8 == 0;
		if (!flag10)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num8, dest);
		}
		int num9 = instance.scorePoint;
		bool flag11 = num9 == 0;
		if (!flag11)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num9, dest);
		}
		float num10 = instance.tournamentWinCntCoeff0;
		// The float test uses ==, so -0f also counts as zero and is dropped, while NaN compares
		// unequal to zero and is written.
		bool flag12 = num10 == 0f;
		if (!flag12)
		{
			// Floats use the fixed-32 wire type: field 11 gets header (11 << 3) | 5 = 93 followed
			// by exactly four bytes, whatever the value.
			ProtoWriter.WriteFieldHeader(11, WireType.Fixed32, dest);
			ProtoWriter.WriteSingle(num10, dest);
		}
		float num11 = instance.tournamentWinCntCoeff1;
		bool flag13 = num11 == 0f;
		if (!flag13)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.Fixed32, dest);
			ProtoWriter.WriteSingle(num11, dest);
		}
		float num12 = instance.tournamentWinCntCoeff2;
		bool flag14 = num12 == 0f;
		if (!flag14)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.Fixed32, dest);
			ProtoWriter.WriteSingle(num12, dest);
		}
		float num13 = instance.tournamentWinCntCoeff3;
		bool flag15 = num13 == 0f;
		if (!flag15)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.Fixed32, dest);
			ProtoWriter.WriteSingle(num13, dest);
		}
		float num14 = instance.tournamentWinCntCoeff4;
		bool flag16 = num14 == 0f;
		if (!flag16)
		{
			ProtoWriter.WriteFieldHeader(15, WireType.Fixed32, dest);
			ProtoWriter.WriteSingle(num14, dest);
		}
		float num15 = instance.tournamentWinCntCoeff5;
		bool flag17 = num15 == 0f;
		if (!flag17)
		{
			// From field 16 upward, the header no longer fits in one byte. Here (16 << 3) | 5 =
			// 133 exceeds 127, so the variant header takes two bytes; the same holds for fields 17
			// to 22.
			ProtoWriter.WriteFieldHeader(16, WireType.Fixed32, dest);
			ProtoWriter.WriteSingle(num15, dest);
		}
		float num16 = instance.tournamentWinCntCoeff6;
		bool flag18 = num16 == 0f;
		if (!flag18)
		{
			ProtoWriter.WriteFieldHeader(17, WireType.Fixed32, dest);
			ProtoWriter.WriteSingle(num16, dest);
		}
		int num17 = instance.winStreak2;
		bool flag19 = num17 == 0;
		if (!flag19)
		{
			// winStreak2 through winStreak6 return to integer fields, numbered 18 to 22 after the
			// seven float fields.
			ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num17, dest);
		}
		int num18 = instance.winStreak3;
		bool flag20 = num18 == 0;
		if (!flag20)
		{
			ProtoWriter.WriteFieldHeader(19, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num18, dest);
		}
		int num19 = instance.winStreak4;
		bool flag21 = num19 == 0;
		if (!flag21)
		{
			ProtoWriter.WriteFieldHeader(20, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num19, dest);
		}
		int num20 = instance.winStreak5;
		bool flag22 = num20 == 0;
		if (!flag22)
		{
			ProtoWriter.WriteFieldHeader(21, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num20, dest);
		}
		int num21 = instance.winStreak6;
		bool flag23 = num21 == 0;
		if (!flag23)
		{
			ProtoWriter.WriteFieldHeader(22, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num21, dest);
		}
	}
	/// <summary>
	/// Reads a ConfigPvpLeagueDivision back using the same 22 field numbers as the writer above. It
	/// merges into a passed-in instance, or creates one at the first field.
	/// </summary>
	private static FOX3api.ConfigPvpLeagueDivision Read (FOX3api.ConfigPvpLeagueDivision instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			// text, num2 and num3 hold the decoded string, integer and float for whichever branch
			// runs: num2 serves fields 2 to 10 and 18 to 22, and num3 serves fields 11 to 17.
			string text;
			int num2;
			float num3;
			// The nested if-else chain tests field numbers in ascending order, so a header for
			// field 22 passes through every earlier comparison before it matches.
			if (num == 1)
			{
				if (instance == null)
				{
					FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision = new FOX3api.ConfigPvpLeagueDivision();
					ProtoReader.NoteObject(configPvpLeagueDivision, source);
					instance = configPvpLeagueDivision;
				}
				text = source.ReadString();
				// A null string read does not clear leagueName.
				if (text != null)
				{
					instance.leagueName = text;
				}
			}
			else
			{
				if (num == 2)
				{
					if (instance == null)
					{
						FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision2 = new FOX3api.ConfigPvpLeagueDivision();
						ProtoReader.NoteObject(configPvpLeagueDivision2, source);
						instance = configPvpLeagueDivision2;
					}
					// A member is set only when its field is present, so a zero the writer omitted
					// leaves this member as it was.
					num2 = source.ReadInt32();
					instance.matchLossByPkPoint = num2;
				}
				else
				{
					if (num == 3)
					{
						if (instance == null)
						{
							FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision3 = new FOX3api.ConfigPvpLeagueDivision();
							ProtoReader.NoteObject(configPvpLeagueDivision3, source);
							instance = configPvpLeagueDivision3;
						}
						num2 = source.ReadInt32();
						instance.matchLossPoint = num2;
					}
					else
					{
						if (num == 4)
						{
							if (instance == null)
							{
								FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision4 = new FOX3api.ConfigPvpLeagueDivision();
								ProtoReader.NoteObject(configPvpLeagueDivision4, source);
								instance = configPvpLeagueDivision4;
							}
							num2 = source.ReadInt32();
							instance.matchWinByPkPoint = num2;
						}
						else
						{
							if (num == 5)
							{
								if (instance == null)
								{
									FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision5 = new FOX3api.ConfigPvpLeagueDivision();
									ProtoReader.NoteObject(configPvpLeagueDivision5, source);
									instance = configPvpLeagueDivision5;
								}
								num2 = source.ReadInt32();
								instance.matchWinPoint = num2;
							}
							else
							{
								if (num == 6)
								{
									if (instance == null)
									{
										FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision6 = new FOX3api.ConfigPvpLeagueDivision();
										ProtoReader.NoteObject(configPvpLeagueDivision6, source);
										instance = configPvpLeagueDivision6;
									}
									num2 = source.ReadInt32();
									instance.numberOfUsersToRankDown = num2;
								}
								else
								{
									if (num == 7)
									{
										if (instance == null)
										{
											FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision7 = new FOX3api.ConfigPvpLeagueDivision();
											ProtoReader.NoteObject(configPvpLeagueDivision7, source);
											instance = configPvpLeagueDivision7;
										}
										num2 = source.ReadInt32();
										instance.numberOfUsersToRankUp = num2;
									}
									else
									{
										if (num == 8)
										{
											if (instance == null)
											{
												FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision8 = new FOX3api.ConfigPvpLeagueDivision();
												ProtoReader.NoteObject(configPvpLeagueDivision8, source);
												instance = configPvpLeagueDivision8;
											}
											num2 = source.ReadInt32();
											instance.percentageOfUsersToRankDown = num2;
										}
										else
										{
											if (num == 9)
											{
												if (instance == null)
												{
													FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision9 = new FOX3api.ConfigPvpLeagueDivision();
													ProtoReader.NoteObject(configPvpLeagueDivision9, source);
													instance = configPvpLeagueDivision9;
												}
												num2 = source.ReadInt32();
												instance.percentageOfUsersToRankUp = num2;
											}
											else
											{
												if (num == 10)
												{
													if (instance == null)
													{
														FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision10 = new FOX3api.ConfigPvpLeagueDivision();
														ProtoReader.NoteObject(configPvpLeagueDivision10, source);
														instance = configPvpLeagueDivision10;
													}
													num2 = source.ReadInt32();
													instance.scorePoint = num2;
												}
												else
												{
													if (num == 11)
													{
														if (instance == null)
														{
															FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision11 = new FOX3api.ConfigPvpLeagueDivision();
															ProtoReader.NoteObject(configPvpLeagueDivision11, source);
															instance = configPvpLeagueDivision11;
														}
														// Fields 11 to 17 land in tournamentWinCntCoeff0 to
														// tournamentWinCntCoeff6 in order, so the field
														// number minus 11 gives the suffix: field 14 fills
														// tournamentWinCntCoeff3.
														num3 = source.ReadSingle();
														instance.tournamentWinCntCoeff0 = num3;
													}
													else
													{
														if (num == 12)
														{
															if (instance == null)
															{
																FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision12 = new FOX3api.ConfigPvpLeagueDivision();
																ProtoReader.NoteObject(configPvpLeagueDivision12, source);
																instance = configPvpLeagueDivision12;
															}
															num3 = source.ReadSingle();
															instance.tournamentWinCntCoeff1 = num3;
														}
														else
														{
															if (num == 13)
															{
																if (instance == null)
																{
																	FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision13 = new FOX3api.ConfigPvpLeagueDivision();
																	ProtoReader.NoteObject(configPvpLeagueDivision13, source);
																	instance = configPvpLeagueDivision13;
																}
																num3 = source.ReadSingle();
																instance.tournamentWinCntCoeff2 = num3;
															}
															else
															{
																if (num == 14)
																{
																	if (instance == null)
																	{
																		FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision14 = new FOX3api.ConfigPvpLeagueDivision();
																		ProtoReader.NoteObject(configPvpLeagueDivision14, source);
																		instance = configPvpLeagueDivision14;
																	}
																	num3 = source.ReadSingle();
																	instance.tournamentWinCntCoeff3 = num3;
																}
																else
																{
																	if (num == 15)
																	{
																		if (instance == null)
																		{
																			FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision15 = new FOX3api.ConfigPvpLeagueDivision();
																			ProtoReader.NoteObject(configPvpLeagueDivision15, source);
																			instance = configPvpLeagueDivision15;
																		}
																		num3 = source.ReadSingle();
																		instance.tournamentWinCntCoeff4 = num3;
																	}
																	else
																	{
																		if (num == 16)
																		{
																			if (instance == null)
																			{
																				FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision16 = new FOX3api.ConfigPvpLeagueDivision();
																				ProtoReader.NoteObject(configPvpLeagueDivision16, source);
																				instance = configPvpLeagueDivision16;
																			}
																			num3 = source.ReadSingle();
																			instance.tournamentWinCntCoeff5 = num3;
																		}
																		else
																		{
																			if (num == 17)
																			{
																				if (instance == null)
																				{
																					FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision17 = new FOX3api.ConfigPvpLeagueDivision();
																					ProtoReader.NoteObject(configPvpLeagueDivision17, source);
																					instance = configPvpLeagueDivision17;
																				}
																				num3 = source.ReadSingle();
																				instance.tournamentWinCntCoeff6 = num3;
																			}
																			else
																			{
																				if (num == 18)
																				{
																					if (instance == null)
																					{
																						FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision18 = new FOX3api.ConfigPvpLeagueDivision();
																						ProtoReader.NoteObject(configPvpLeagueDivision18, source);
																						instance = configPvpLeagueDivision18;
																					}
																					// Fields 18 to 22 map to winStreak2 to winStreak6,
																					// an offset of 16: field 20 fills winStreak4.
																					num2 = source.ReadInt32();
																					instance.winStreak2 = num2;
																				}
																				else
																				{
																					if (num == 19)
																					{
																						if (instance == null)
																						{
																							FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision19 = new FOX3api.ConfigPvpLeagueDivision();
																							ProtoReader.NoteObject(configPvpLeagueDivision19, source);
																							instance = configPvpLeagueDivision19;
																						}
																						num2 = source.ReadInt32();
																						instance.winStreak3 = num2;
																					}
																					else
																					{
																						if (num == 20)
																						{
																							if (instance == null)
																							{
																								FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision20 = new FOX3api.ConfigPvpLeagueDivision();
																								ProtoReader.NoteObject(configPvpLeagueDivision20, source);
																								instance = configPvpLeagueDivision20;
																							}
																							num2 = source.ReadInt32();
																							instance.winStreak4 = num2;
																						}
																						else
																						{
																							if (num == 21)
																							{
																								if (instance == null)
																								{
																									FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision21 = new FOX3api.ConfigPvpLeagueDivision();
																									ProtoReader.NoteObject(configPvpLeagueDivision21, source);
																									instance = configPvpLeagueDivision21;
																								}
																								num2 = source.ReadInt32();
																								instance.winStreak5 = num2;
																							}
																							else
																							{
																								if (num == 22)
																								{
																									if (instance == null)
																									{
																										FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision22 = new FOX3api.ConfigPvpLeagueDivision();
																										ProtoReader.NoteObject(configPvpLeagueDivision22, source);
																										instance = configPvpLeagueDivision22;
																									}
																									num2 = source.ReadInt32();
																									instance.winStreak6 = num2;
																								}
																								else
																								{
																									// Field 23 and above, or any other number not
																									// matched above, reaches here and is skipped after
																									// the instance is ensured.
																									if (instance == null)
																									{
																										FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision23 = new FOX3api.ConfigPvpLeagueDivision();
																										ProtoReader.NoteObject(configPvpLeagueDivision23, source);
																										instance = configPvpLeagueDivision23;
																									}
																									source.SkipField();
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Empty input with a null caller instance still yields a new division object.
		bool flag = instance == null;
		if (flag)
		{
			FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision24 = new FOX3api.ConfigPvpLeagueDivision();
			ProtoReader.NoteObject(configPvpLeagueDivision24, source);
			instance = configPvpLeagueDivision24;
		}
		return instance;
	}
	/// <summary>
	/// Writes ConfigPvpLeagueDetail as ten optional 32-bit integer fields numbered 1 to 10. All use
	/// the variant wire type, and each is omitted when zero.
	/// </summary>
	private static void Write (FOX3api.ConfigPvpLeagueDetail instance, ProtoWriter dest)
	{
		bool flag = instance.GetType() != typeof(FOX3api.ConfigPvpLeagueDetail);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigPvpLeagueDetail), instance.GetType());
		}
		int num = instance.baseXpForLose;
		bool flag2 = num == 0;
		if (!flag2)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		}
		int num2 = instance.baseXpForWin;
		// Worked example: baseXpForLose = 0 and baseXpForWin = 150 write only field 2, as header
		// 16 followed by 150 in the two variant bytes 0x96 0x01.
		bool flag3 = num2 == 0;
		if (!flag3)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num2, dest);
		}
		int num3 = instance.divisionId;
		// An id of zero cannot be told apart from an absent id on the wire, since both produce no
		// bytes here.
		bool flag4 = num3 == 0;
		if (!flag4)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num3, dest);
		}
		int num4 = instance.leagueId;
		bool flag5 = num4 == 0;
		if (!flag5)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num4, dest);
		}
		int num5 = instance.loseRewardItemTableId;
		bool flag6 = num5 == 0;
		if (!flag6)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num5, dest);
		}
		int num6 = instance.loseRewardPlayerTableId;
		bool flag7 = num6 == 0;
		if (!flag7)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num6, dest);
		}
		int num7 = instance.tpForLose;
		bool flag8 = num7 == 0;
		if (!flag8)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num7, dest);
		}
		int num8 = instance.tpForWin;
		bool flag9 = num8 == 0;
		if (!flag9)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num8, dest);
		}
		int num9 = instance.winRewardItemTableId;
		bool flag10 = num9 == 0;
		if (!flag10)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num9, dest);
		}
		int num10 = instance.winRewardPlayerTableId;
		bool flag11 = num10 == 0;
		if (!flag11)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num10, dest);
		}
	}
	/// <summary>
	/// Reads ConfigPvpLeagueDetail using the writer's numbering, decoding every known field as a
	/// 32-bit integer into the shared local num2.
	/// </summary>
	private static FOX3api.ConfigPvpLeagueDetail Read (FOX3api.ConfigPvpLeagueDetail instance, ProtoReader source)
	{
		int num;
		// Fields are matched by number, not position, so input that lists field 10 before field 1
		// fills the same members.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			int num2;
			if (num == 1)
			{
				if (instance == null)
				{
					FOX3api.ConfigPvpLeagueDetail configPvpLeagueDetail = new FOX3api.ConfigPvpLeagueDetail();
					ProtoReader.NoteObject(configPvpLeagueDetail, source);
					instance = configPvpLeagueDetail;
				}
				num2 = source.ReadInt32();
				instance.baseXpForLose = num2;
			}
			else
			{
				if (num == 2)
				{
					if (instance == null)
					{
						FOX3api.ConfigPvpLeagueDetail configPvpLeagueDetail2 = new FOX3api.ConfigPvpLeagueDetail();
						ProtoReader.NoteObject(configPvpLeagueDetail2, source);
						instance = configPvpLeagueDetail2;
					}
					num2 = source.ReadInt32();
					instance.baseXpForWin = num2;
				}
				else
				{
					if (num == 3)
					{
						if (instance == null)
						{
							FOX3api.ConfigPvpLeagueDetail configPvpLeagueDetail3 = new FOX3api.ConfigPvpLeagueDetail();
							ProtoReader.NoteObject(configPvpLeagueDetail3, source);
							instance = configPvpLeagueDetail3;
						}
						num2 = source.ReadInt32();
						instance.divisionId = num2;
					}
					else
					{
						if (num == 4)
						{
							if (instance == null)
							{
								FOX3api.ConfigPvpLeagueDetail configPvpLeagueDetail4 = new FOX3api.ConfigPvpLeagueDetail();
								ProtoReader.NoteObject(configPvpLeagueDetail4, source);
								instance = configPvpLeagueDetail4;
							}
							num2 = source.ReadInt32();
							instance.leagueId = num2;
						}
						else
						{
							if (num == 5)
							{
								if (instance == null)
								{
									FOX3api.ConfigPvpLeagueDetail configPvpLeagueDetail5 = new FOX3api.ConfigPvpLeagueDetail();
									ProtoReader.NoteObject(configPvpLeagueDetail5, source);
									instance = configPvpLeagueDetail5;
								}
								num2 = source.ReadInt32();
								instance.loseRewardItemTableId = num2;
							}
							else
							{
								if (num == 6)
								{
									if (instance == null)
									{
										FOX3api.ConfigPvpLeagueDetail configPvpLeagueDetail6 = new FOX3api.ConfigPvpLeagueDetail();
										ProtoReader.NoteObject(configPvpLeagueDetail6, source);
										instance = configPvpLeagueDetail6;
									}
									num2 = source.ReadInt32();
									instance.loseRewardPlayerTableId = num2;
								}
								else
								{
									if (num == 7)
									{
										if (instance == null)
										{
											FOX3api.ConfigPvpLeagueDetail configPvpLeagueDetail7 = new FOX3api.ConfigPvpLeagueDetail();
											ProtoReader.NoteObject(configPvpLeagueDetail7, source);
											instance = configPvpLeagueDetail7;
										}
										num2 = source.ReadInt32();
										instance.tpForLose = num2;
									}
									else
									{
										if (num == 8)
										{
											if (instance == null)
											{
												FOX3api.ConfigPvpLeagueDetail configPvpLeagueDetail8 = new FOX3api.ConfigPvpLeagueDetail();
												ProtoReader.NoteObject(configPvpLeagueDetail8, source);
												instance = configPvpLeagueDetail8;
											}
											num2 = source.ReadInt32();
											instance.tpForWin = num2;
										}
										else
										{
											if (num == 9)
											{
												if (instance == null)
												{
													FOX3api.ConfigPvpLeagueDetail configPvpLeagueDetail9 = new FOX3api.ConfigPvpLeagueDetail();
													ProtoReader.NoteObject(configPvpLeagueDetail9, source);
													instance = configPvpLeagueDetail9;
												}
												num2 = source.ReadInt32();
												instance.winRewardItemTableId = num2;
											}
											else
											{
												if (num == 10)
												{
													if (instance == null)
													{
														FOX3api.ConfigPvpLeagueDetail configPvpLeagueDetail10 = new FOX3api.ConfigPvpLeagueDetail();
														ProtoReader.NoteObject(configPvpLeagueDetail10, source);
														instance = configPvpLeagueDetail10;
													}
													num2 = source.ReadInt32();
													instance.winRewardPlayerTableId = num2;
												}
												else
												{
													// Numbers outside 1 to 10 are skipped, which lets
													// this reader accept messages that carry extra
													// fields.
													if (instance == null)
													{
														FOX3api.ConfigPvpLeagueDetail configPvpLeagueDetail11 = new FOX3api.ConfigPvpLeagueDetail();
														ProtoReader.NoteObject(configPvpLeagueDetail11, source);
														instance = configPvpLeagueDetail11;
													}
													source.SkipField();
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Input with no fields and a null instance yields a fresh object rather than null.
		bool flag = instance == null;
		if (flag)
		{
			FOX3api.ConfigPvpLeagueDetail configPvpLeagueDetail12 = new FOX3api.ConfigPvpLeagueDetail();
			ProtoReader.NoteObject(configPvpLeagueDetail12, source);
			instance = configPvpLeagueDetail12;
		}
		return instance;
	}
	/// <summary>
	/// Writes ConfigEventToSE as one optional string, eventName, in field 1, using the same
	/// null-only check as the ConfigDefaultUserName writer.
	/// </summary>
	private static void Write (FOX3api.ConfigEventToSE instance, ProtoWriter dest)
	{
		bool flag = instance.GetType() != typeof(FOX3api.ConfigEventToSE);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(FOX3api.ConfigEventToSE), instance.GetType());
		}
		// For eventName = "a", the output is header 10, then length 1, then the single byte of the
		// string.
		string text = instance.eventName;
		bool flag2 = text == null;
		if (!flag2)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(text, dest);
		}
	}
	/// <summary>
	/// Reads ConfigEventToSE: field 1 sets eventName, and every other number is skipped.
	/// </summary>
	private static FOX3api.ConfigEventToSE Read (FOX3api.ConfigEventToSE instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					FOX3api.ConfigEventToSE configEventToSE = new FOX3api.ConfigEventToSE();
					ProtoReader.NoteObject(configEventToSE, source);
					instance = configEventToSE;
				}
				string text = source.ReadString();
				// A null from the reader keeps the previous eventName; if field 1 repeats, the
				// last non-null value stays.
				if (text != null)
				{
					instance.eventName = text;
				}
			}
			else
			{
				// Creation here ensures a non-null result even when only unknown fields appear.
				if (instance == null)
				{
					FOX3api.ConfigEventToSE configEventToSE2 = new FOX3api.ConfigEventToSE();
					ProtoReader.NoteObject(configEventToSE2, source);
					instance = configEventToSE2;
				}
				source.SkipField();
			}
		}
		// The result is not null on any path: it is either the caller's updated instance or an
		// object created in this method.
		bool flag = instance == null;
		if (flag)
		{
			FOX3api.ConfigEventToSE configEventToSE3 = new FOX3api.ConfigEventToSE();
			ProtoReader.NoteObject(configEventToSE3, source);
			instance = configEventToSE3;
		}
		return instance;
	}
}
