/*
 * Serializes a PvP configuration container, an int-keyed ClientTeamKit map entry, localized
 * strings, a transform, a stadium's lighting list and gacha lighting data with protobuf-net, field
 * by field. Each Write emits fields in ascending field-number order, wrapping nested values as
 * length-delimited sub-messages between StartSubItem and EndSubItem and handing them to the
 * matching overload of this partial class. Each Read loops over field headers until the reader
 * reports the end of the current message, dispatches on the field number and recurses into the
 * matching Read overload for nested values. Most Read methods create their target lazily and
 * register it with NoteObject, append repeated fields to any list already present, and skip
 * unknown fields, so an empty or unfamiliar message still yields an instance.
 */
using ProtoBuf.Meta;

public sealed partial class MasterDatabaseSerializer : TypeModel
{
	/// <summary>
	/// Writes the eight ConfigPvp members as fields 1 to 8, in that order; list members produce one
	/// record per element, and null members produce nothing at all.
	/// </summary>
	private static void Write(global::FOX3api.ConfigPvp obj, global::ProtoBuf.ProtoWriter writer)
	{
		// Only the exact ConfigPvp type is accepted; an instance of any derived type makes
		// ThrowUnexpectedSubtype throw before anything is written.
		if (!(obj.GetType() == typeof(global::FOX3api.ConfigPvp)))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ConfigPvp), obj.GetType());
		}
		// A null list and an empty list both write nothing, so a reader cannot tell them apart. A
		// list of three definitions becomes three separate field-1 records, each carrying one
		// element.
		global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDefinition> configPvpLeagueDefinition = obj.configPvpLeagueDefinition;
		if (configPvpLeagueDefinition != null)
		{
			using (global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDefinition>.Enumerator enumerator = configPvpLeagueDefinition.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					global::FOX3api.ConfigPvpLeagueDefinition obj2 = enumerator.Current;
					// WireType.String marks a length-delimited payload; StartSubItem opens that
					// payload for the element and EndSubItem closes it, so each pair must stay
					// balanced even if the element writes no fields.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(obj2, writer);
					// The cast selects the ConfigBaseObject overload, so every element of this and
					// the other list fields is written through the base type's routine rather than
					// a routine for the concrete list type.
					MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)obj2, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		// Same pattern as field 1, for the league detail list as field 2.
		global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDetail> configPvpLeagueDetail = obj.configPvpLeagueDetail;
		if (configPvpLeagueDetail != null)
		{
			using (global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDetail>.Enumerator enumerator2 = configPvpLeagueDetail.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					global::FOX3api.ConfigPvpLeagueDetail obj3 = enumerator2.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(obj3, writer);
					MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)obj3, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
				}
			}
		}
		// League divisions go out as repeated field 3.
		global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDivision> configPvpLeagueDivision = obj.configPvpLeagueDivision;
		if (configPvpLeagueDivision != null)
		{
			using (global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDivision>.Enumerator enumerator3 = configPvpLeagueDivision.GetEnumerator())
			{
				while (enumerator3.MoveNext())
				{
					global::FOX3api.ConfigPvpLeagueDivision obj4 = enumerator3.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(obj4, writer);
					MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)obj4, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
				}
			}
		}
		// Rewards-by-rank entries go out as repeated field 4.
		global::System.Collections.Generic.List<global::FOX3api.ConfigPvpRewardsByRank> configPvpRewardsByRank = obj.configPvpRewardsByRank;
		if (configPvpRewardsByRank != null)
		{
			using (global::System.Collections.Generic.List<global::FOX3api.ConfigPvpRewardsByRank>.Enumerator enumerator4 = configPvpRewardsByRank.GetEnumerator())
			{
				while (enumerator4.MoveNext())
				{
					global::FOX3api.ConfigPvpRewardsByRank obj5 = enumerator4.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoWriter.StartSubItem(obj5, writer);
					MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)obj5, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token4, writer);
				}
			}
		}
		// Seasons go out as repeated field 5.
		global::System.Collections.Generic.List<global::FOX3api.ConfigPvpSeason> configPvpSeason = obj.configPvpSeason;
		if (configPvpSeason != null)
		{
			using (global::System.Collections.Generic.List<global::FOX3api.ConfigPvpSeason>.Enumerator enumerator5 = configPvpSeason.GetEnumerator())
			{
				while (enumerator5.MoveNext())
				{
					global::FOX3api.ConfigPvpSeason obj6 = enumerator5.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoWriter.StartSubItem(obj6, writer);
					MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)obj6, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token5, writer);
				}
			}
		}
		// Stadium entries go out as repeated field 6.
		global::System.Collections.Generic.List<global::FOX3api.ConfigPvpStadium> configPvpStadium = obj.configPvpStadium;
		if (configPvpStadium != null)
		{
			using (global::System.Collections.Generic.List<global::FOX3api.ConfigPvpStadium>.Enumerator enumerator6 = configPvpStadium.GetEnumerator())
			{
				while (enumerator6.MoveNext())
				{
					global::FOX3api.ConfigPvpStadium obj7 = enumerator6.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoWriter.StartSubItem(obj7, writer);
					MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)obj7, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token6, writer);
				}
			}
		}
		// The only single-object member: written once as field 7 through its own overload, and
		// omitted when null.
		global::FOX3api.ConfigPvpStatic configPvpStatic = obj.configPvpStatic;
		if (configPvpStatic != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken token7 = global::ProtoBuf.ProtoWriter.StartSubItem(configPvpStatic, writer);
			MasterDatabaseSerializer.Write(configPvpStatic, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token7, writer);
		}
		// Tournament names close the message as repeated field 8.
		global::System.Collections.Generic.List<global::FOX3api.ConfigTournamentName> configTournamentName = obj.configTournamentName;
		if (configTournamentName != null)
		{
			using (global::System.Collections.Generic.List<global::FOX3api.ConfigTournamentName>.Enumerator enumerator7 = configTournamentName.GetEnumerator())
			{
				while (enumerator7.MoveNext())
				{
					global::FOX3api.ConfigTournamentName obj8 = enumerator7.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken token8 = global::ProtoBuf.ProtoWriter.StartSubItem(obj8, writer);
					MasterDatabaseSerializer.Write((global::FOX3api.ConfigBaseObject)obj8, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token8, writer);
				}
			}
		}
	}

	/// <summary>
	/// Fills obj from the reader, or builds a new ConfigPvp when obj is null; fields may arrive in
	/// any order and each branch handles one field number.
	/// </summary>
	private static global::FOX3api.ConfigPvp Read(global::FOX3api.ConfigPvp obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
		// the loop.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			// The nested inequality tests act as a switch on the field number, with the innermost
			// branch catching every number outside 1 to 8.
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									if (num != 7)
									{
										if (num != 8)
										{
											// An unknown field still forces the instance into
											// existence before SkipField discards the payload, so
											// a message made only of unknown fields returns an
											// empty ConfigPvp rather than null.
											if (obj == null)
											{
												global::FOX3api.ConfigPvp configPvp = new global::FOX3api.ConfigPvp();
												// NoteObject records the new instance with the
												// reader as soon as it exists, before its fields are
												// filled.
												global::ProtoBuf.ProtoReader.NoteObject(configPvp, reader);
												obj = configPvp;
											}
											reader.SkipField();
										}
										else
										{
											if (obj == null)
											{
												global::FOX3api.ConfigPvp configPvp2 = new global::FOX3api.ConfigPvp();
												global::ProtoBuf.ProtoReader.NoteObject(configPvp2, reader);
												obj = configPvp2;
											}
											// The original list reference is kept in list so that,
											// after reading, the code can tell whether it appended
											// to an existing list or built a new one.
											global::System.Collections.Generic.List<global::FOX3api.ConfigTournamentName> configTournamentName = obj.configTournamentName;
											global::System.Collections.Generic.List<global::FOX3api.ConfigTournamentName> list = configTournamentName;
											if (configTournamentName == null)
											{
												configTournamentName = new global::System.Collections.Generic.List<global::FOX3api.ConfigTournamentName>();
											}
											// TryReadFieldHeader consumes the next header only
											// when it repeats this field number, so a run of
											// consecutive field-8 records is read here in one
											// pass; any other number is left for the outer loop to
											// dispatch.
											int fieldNumber = reader.FieldNumber;
											do
											{
												global::System.Collections.Generic.List<global::FOX3api.ConfigTournamentName> list2 = configTournamentName;
												global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
												// Each element starts from null, so it is always a
												// fresh object. The cast throws InvalidCastException
												// if the base-type reader returns an object that is
												// not a ConfigTournamentName.
												global::FOX3api.ConfigTournamentName value = (global::FOX3api.ConfigTournamentName)MasterDatabaseSerializer.Read((global::FOX3api.ConfigBaseObject)null, reader);
												global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
												list2.Add(value);
											}
											while (reader.TryReadFieldHeader(fieldNumber));
											// If the field already held a list, the elements were
											// appended to that same instance and nothing is
											// reassigned; only a newly created list is stored. For
											// example, a null field plus two records gives a new
											// two-item list, while an existing one-item list grows
											// to three in place.
											list = ((list == configTournamentName) ? null : configTournamentName);
											if (list != null)
											{
												obj.configTournamentName = list;
											}
										}
									}
									else
									{
										if (obj == null)
										{
											global::FOX3api.ConfigPvp configPvp3 = new global::FOX3api.ConfigPvp();
											global::ProtoBuf.ProtoReader.NoteObject(configPvp3, reader);
											obj = configPvp3;
										}
										// The current ConfigPvpStatic is passed in, so a repeated
										// field 7 merges into the existing object instead of
										// replacing it.
										global::FOX3api.ConfigPvpStatic configPvpStatic = obj.configPvpStatic;
										global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
										global::FOX3api.ConfigPvpStatic configPvpStatic2 = MasterDatabaseSerializer.Read(configPvpStatic, reader);
										global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
										global::FOX3api.ConfigPvpStatic configPvpStatic3 = configPvpStatic2;
										// The field is replaced only by a non-null result, so an
										// existing value is never cleared by this branch.
										if (configPvpStatic3 != null)
										{
											obj.configPvpStatic = configPvpStatic3;
										}
									}
								}
								else
								{
									if (obj == null)
									{
										global::FOX3api.ConfigPvp configPvp4 = new global::FOX3api.ConfigPvp();
										global::ProtoBuf.ProtoReader.NoteObject(configPvp4, reader);
										obj = configPvp4;
									}
									// Repeated field 6: stadium entries are appended using the
									// same keep-or-create list pattern as field 8.
									global::System.Collections.Generic.List<global::FOX3api.ConfigPvpStadium> configPvpStadium = obj.configPvpStadium;
									global::System.Collections.Generic.List<global::FOX3api.ConfigPvpStadium> list3 = configPvpStadium;
									if (configPvpStadium == null)
									{
										configPvpStadium = new global::System.Collections.Generic.List<global::FOX3api.ConfigPvpStadium>();
									}
									int fieldNumber2 = reader.FieldNumber;
									do
									{
										global::System.Collections.Generic.List<global::FOX3api.ConfigPvpStadium> list4 = configPvpStadium;
										global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
										global::FOX3api.ConfigPvpStadium value2 = (global::FOX3api.ConfigPvpStadium)MasterDatabaseSerializer.Read((global::FOX3api.ConfigBaseObject)null, reader);
										global::ProtoBuf.ProtoReader.EndSubItem(token3, reader);
										list4.Add(value2);
									}
									while (reader.TryReadFieldHeader(fieldNumber2));
									list3 = ((list3 == configPvpStadium) ? null : configPvpStadium);
									if (list3 != null)
									{
										obj.configPvpStadium = list3;
									}
								}
							}
							else
							{
								if (obj == null)
								{
									global::FOX3api.ConfigPvp configPvp5 = new global::FOX3api.ConfigPvp();
									global::ProtoBuf.ProtoReader.NoteObject(configPvp5, reader);
									obj = configPvp5;
								}
								// Repeated field 5: seasons, appended with the same list pattern.
								global::System.Collections.Generic.List<global::FOX3api.ConfigPvpSeason> configPvpSeason = obj.configPvpSeason;
								global::System.Collections.Generic.List<global::FOX3api.ConfigPvpSeason> list5 = configPvpSeason;
								if (configPvpSeason == null)
								{
									configPvpSeason = new global::System.Collections.Generic.List<global::FOX3api.ConfigPvpSeason>();
								}
								int fieldNumber3 = reader.FieldNumber;
								do
								{
									global::System.Collections.Generic.List<global::FOX3api.ConfigPvpSeason> list6 = configPvpSeason;
									global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
									global::FOX3api.ConfigPvpSeason value3 = (global::FOX3api.ConfigPvpSeason)MasterDatabaseSerializer.Read((global::FOX3api.ConfigBaseObject)null, reader);
									global::ProtoBuf.ProtoReader.EndSubItem(token4, reader);
									list6.Add(value3);
								}
								while (reader.TryReadFieldHeader(fieldNumber3));
								list5 = ((list5 == configPvpSeason) ? null : configPvpSeason);
								if (list5 != null)
								{
									obj.configPvpSeason = list5;
								}
							}
						}
						else
						{
							if (obj == null)
							{
								global::FOX3api.ConfigPvp configPvp6 = new global::FOX3api.ConfigPvp();
								global::ProtoBuf.ProtoReader.NoteObject(configPvp6, reader);
								obj = configPvp6;
							}
							// Repeated field 4: rewards-by-rank entries, appended with the same
							// list pattern.
							global::System.Collections.Generic.List<global::FOX3api.ConfigPvpRewardsByRank> configPvpRewardsByRank = obj.configPvpRewardsByRank;
							global::System.Collections.Generic.List<global::FOX3api.ConfigPvpRewardsByRank> list7 = configPvpRewardsByRank;
							if (configPvpRewardsByRank == null)
							{
								configPvpRewardsByRank = new global::System.Collections.Generic.List<global::FOX3api.ConfigPvpRewardsByRank>();
							}
							int fieldNumber4 = reader.FieldNumber;
							do
							{
								global::System.Collections.Generic.List<global::FOX3api.ConfigPvpRewardsByRank> list8 = configPvpRewardsByRank;
								global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
								global::FOX3api.ConfigPvpRewardsByRank value4 = (global::FOX3api.ConfigPvpRewardsByRank)MasterDatabaseSerializer.Read((global::FOX3api.ConfigBaseObject)null, reader);
								global::ProtoBuf.ProtoReader.EndSubItem(token5, reader);
								list8.Add(value4);
							}
							while (reader.TryReadFieldHeader(fieldNumber4));
							list7 = ((list7 == configPvpRewardsByRank) ? null : configPvpRewardsByRank);
							if (list7 != null)
							{
								obj.configPvpRewardsByRank = list7;
							}
						}
					}
					else
					{
						if (obj == null)
						{
							global::FOX3api.ConfigPvp configPvp7 = new global::FOX3api.ConfigPvp();
							global::ProtoBuf.ProtoReader.NoteObject(configPvp7, reader);
							obj = configPvp7;
						}
						// Repeated field 3: league divisions, appended with the same list pattern.
						global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDivision> configPvpLeagueDivision = obj.configPvpLeagueDivision;
						global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDivision> list9 = configPvpLeagueDivision;
						if (configPvpLeagueDivision == null)
						{
							configPvpLeagueDivision = new global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDivision>();
						}
						int fieldNumber5 = reader.FieldNumber;
						do
						{
							global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDivision> list10 = configPvpLeagueDivision;
							global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							global::FOX3api.ConfigPvpLeagueDivision value5 = (global::FOX3api.ConfigPvpLeagueDivision)MasterDatabaseSerializer.Read((global::FOX3api.ConfigBaseObject)null, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token6, reader);
							list10.Add(value5);
						}
						while (reader.TryReadFieldHeader(fieldNumber5));
						list9 = ((list9 == configPvpLeagueDivision) ? null : configPvpLeagueDivision);
						if (list9 != null)
						{
							obj.configPvpLeagueDivision = list9;
						}
					}
				}
				else
				{
					if (obj == null)
					{
						global::FOX3api.ConfigPvp configPvp8 = new global::FOX3api.ConfigPvp();
						global::ProtoBuf.ProtoReader.NoteObject(configPvp8, reader);
						obj = configPvp8;
					}
					// Repeated field 2: league details, appended with the same list pattern.
					global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDetail> configPvpLeagueDetail = obj.configPvpLeagueDetail;
					global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDetail> list11 = configPvpLeagueDetail;
					if (configPvpLeagueDetail == null)
					{
						configPvpLeagueDetail = new global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDetail>();
					}
					int fieldNumber6 = reader.FieldNumber;
					do
					{
						global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDetail> list12 = configPvpLeagueDetail;
						global::ProtoBuf.SubItemToken token7 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						global::FOX3api.ConfigPvpLeagueDetail value6 = (global::FOX3api.ConfigPvpLeagueDetail)MasterDatabaseSerializer.Read((global::FOX3api.ConfigBaseObject)null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token7, reader);
						list12.Add(value6);
					}
					while (reader.TryReadFieldHeader(fieldNumber6));
					list11 = ((list11 == configPvpLeagueDetail) ? null : configPvpLeagueDetail);
					if (list11 != null)
					{
						obj.configPvpLeagueDetail = list11;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					global::FOX3api.ConfigPvp configPvp9 = new global::FOX3api.ConfigPvp();
					global::ProtoBuf.ProtoReader.NoteObject(configPvp9, reader);
					obj = configPvp9;
				}
				// Repeated field 1: league definitions. Records split into non-adjacent runs still
				// end up in one list, because each later run finds the list the first run
				// assigned.
				global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDefinition> configPvpLeagueDefinition = obj.configPvpLeagueDefinition;
				global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDefinition> list13 = configPvpLeagueDefinition;
				if (configPvpLeagueDefinition == null)
				{
					configPvpLeagueDefinition = new global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDefinition>();
				}
				int fieldNumber7 = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<global::FOX3api.ConfigPvpLeagueDefinition> list14 = configPvpLeagueDefinition;
					global::ProtoBuf.SubItemToken token8 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::FOX3api.ConfigPvpLeagueDefinition value7 = (global::FOX3api.ConfigPvpLeagueDefinition)MasterDatabaseSerializer.Read((global::FOX3api.ConfigBaseObject)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token8, reader);
					list14.Add(value7);
				}
				while (reader.TryReadFieldHeader(fieldNumber7));
				list13 = ((list13 == configPvpLeagueDefinition) ? null : configPvpLeagueDefinition);
				if (list13 != null)
				{
					obj.configPvpLeagueDefinition = list13;
				}
			}
		}
		// Reached when the message had no fields at all; creating the object here means this Read
		// never returns null.
		if (obj == null)
		{
			global::FOX3api.ConfigPvp configPvp10 = new global::FOX3api.ConfigPvp();
			global::ProtoBuf.ProtoReader.NoteObject(configPvp10, reader);
			obj = configPvp10;
		}
		return obj;
	}

	/// <summary>
	/// Writes one map entry: the key is always written as a varint in field 1, even when it is
	/// zero, and the value goes in field 2 only when it is non-null.
	/// </summary>
	private static void Write(global::System.Collections.Generic.KeyValuePair<int, ClientTeamKit> obj, global::ProtoBuf.ProtoWriter writer)
	{
		int key = obj.Key;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(key, writer);
		ClientTeamKit value = obj.Value;
		if (value != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			// The ClientTeamKit instance is passed to StartSubItem, unlike the map entries
			// elsewhere in this file, which pass null.
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
			MasterDatabaseSerializer.Write(value, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Rebuilds a map entry, starting from the key and value of the pair passed in; with a default
	/// pair those are 0 and null.
	/// </summary>
	private static global::System.Collections.Generic.KeyValuePair<int, ClientTeamKit> Read(global::System.Collections.Generic.KeyValuePair<int, ClientTeamKit> obj, global::ProtoBuf.ProtoReader reader)
	{
		int key = obj.Key;
		ClientTeamKit value = obj.Value;
		int num;
		// Field 1 sets the key and field 2 fills the value; a missing field keeps the starting
		// value, so an entry without field 1 keeps key 0.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					// Any other field number is skipped, leaving key and value untouched.
					reader.SkipField();
				}
				else
				{
					ClientTeamKit clientTeamKit = value;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// The current value is passed in, so a second field 2 merges into the
					// ClientTeamKit already read.
					ClientTeamKit clientTeamKit2 = MasterDatabaseSerializer.Read(clientTeamKit, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					if (clientTeamKit2 != null)
					{
						value = clientTeamKit2;
					}
				}
			}
			else
			{
				// If field 1 appears more than once, the last key read wins.
				key = reader.ReadInt32();
			}
		}
		// KeyValuePair cannot be modified, so a new pair is built from the collected key and
		// value.
		obj = new global::System.Collections.Generic.KeyValuePair<int, ClientTeamKit>(key, value);
		return obj;
	}

	/// <summary>
	/// Writes the language as field 1 and each localized entry as a separate field-2 sub-message.
	/// </summary>
	private static void Write(global::FOX3api.ClientLocalizedStrings obj, global::ProtoBuf.ProtoWriter writer)
	{
		// As with ConfigPvp, a derived type is rejected before any output is produced.
		if (obj.GetType() != typeof(global::FOX3api.ClientLocalizedStrings))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FOX3api.ClientLocalizedStrings), obj.GetType());
		}
		string lang = obj.lang;
		// A null language is omitted rather than written as an empty string.
		if (lang != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(lang, writer);
		}
		global::System.Collections.Generic.Dictionary<string, string> localized = obj.localized;
		if (localized != null)
		{
			// Entries are written in the dictionary's enumeration order; an empty dictionary
			// writes nothing, just like a null one.
			foreach (global::System.Collections.Generic.KeyValuePair<string, string> obj2 in localized)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				// StartSubItem gets null for the pair, and the pair itself is encoded by the
				// KeyValuePair<string, string> overload.
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
				MasterDatabaseSerializer.Write(obj2, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Same lazy-creation and skip rules as the ConfigPvp reader, applied to the lang string and
	/// the localized dictionary.
	/// </summary>
	private static global::FOX3api.ClientLocalizedStrings Read(global::FOX3api.ClientLocalizedStrings obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					// An unknown field still creates the instance before it is skipped.
					if (obj == null)
					{
						global::FOX3api.ClientLocalizedStrings clientLocalizedStrings = new global::FOX3api.ClientLocalizedStrings();
						global::ProtoBuf.ProtoReader.NoteObject(clientLocalizedStrings, reader);
						obj = clientLocalizedStrings;
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						global::FOX3api.ClientLocalizedStrings clientLocalizedStrings2 = new global::FOX3api.ClientLocalizedStrings();
						global::ProtoBuf.ProtoReader.NoteObject(clientLocalizedStrings2, reader);
						obj = clientLocalizedStrings2;
					}
					// Uses the same keep-or-create pattern as the lists, here for the dictionary,
					// so entries are added into any dictionary already present.
					global::System.Collections.Generic.Dictionary<string, string> localized = obj.localized;
					global::System.Collections.Generic.Dictionary<string, string> dictionary = localized;
					if (localized == null)
					{
						localized = new global::System.Collections.Generic.Dictionary<string, string>();
					}
					int fieldNumber = reader.FieldNumber;
					do
					{
						// The entries are added through ICollection.Add, so a key that repeats
						// within the stream, or one that already exists in the dictionary, makes
						// Dictionary throw ArgumentException.
						global::System.Collections.Generic.Dictionary<string, string> dictionary2 = localized;
						// Each entry is decoded starting from an empty default pair.
						global::System.Collections.Generic.KeyValuePair<string, string> keyValuePair = default(global::System.Collections.Generic.KeyValuePair<string, string>);
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						global::System.Collections.Generic.KeyValuePair<string, string> keyValuePair2 = MasterDatabaseSerializer.Read(keyValuePair, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, string>>)dictionary2).Add(keyValuePair2);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// Only a newly created dictionary is assigned; an existing one has already
					// received the new entries in place.
					dictionary = ((dictionary == localized) ? null : localized);
					if (dictionary != null)
					{
						obj.localized = dictionary;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					global::FOX3api.ClientLocalizedStrings clientLocalizedStrings3 = new global::FOX3api.ClientLocalizedStrings();
					global::ProtoBuf.ProtoReader.NoteObject(clientLocalizedStrings3, reader);
					obj = clientLocalizedStrings3;
				}
				// If field 1 repeats, the last string read overwrites the earlier one, and a null
				// result leaves lang as it was.
				string text = reader.ReadString();
				if (text != null)
				{
					obj.lang = text;
				}
			}
		}
		// An empty message still produces a new ClientLocalizedStrings.
		if (obj == null)
		{
			global::FOX3api.ClientLocalizedStrings clientLocalizedStrings4 = new global::FOX3api.ClientLocalizedStrings();
			global::ProtoBuf.ProtoReader.NoteObject(clientLocalizedStrings4, reader);
			obj = clientLocalizedStrings4;
		}
		return obj;
	}

	/// <summary>
	/// There is no subtype check or null check here: position and rotation are always written, as
	/// fields 10 and 20, even when they hold default values.
	/// </summary>
	private static void Write(TransformData obj, global::ProtoBuf.ProtoWriter writer)
	{
		UnityVector3 pos = obj.Pos;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
		// Passing null to StartSubItem means no instance is handed to the writer for this nested
		// value.
		global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
		MasterDatabaseSerializer.Write(pos, writer);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		UnityQuaternion rot = obj.Rot;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, writer);
		token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
		MasterDatabaseSerializer.Write(rot, writer);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
	}

	/// <summary>
	/// Unlike the other readers, this method never creates an instance. It updates Pos and Rot on
	/// the obj it was given and returns that obj, so the caller must keep the returned value.
	/// </summary>
	private static TransformData Read(TransformData obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 10)
			{
				if (num != 20)
				{
					// Unknown field numbers are skipped and leave Pos and Rot unchanged.
					reader.SkipField();
				}
				else
				{
					UnityQuaternion rot = obj.Rot;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// The current rotation is passed in, so the nested reader can merge into it;
					// the result then replaces Rot.
					UnityQuaternion unityQuaternion = MasterDatabaseSerializer.Read(rot, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					UnityQuaternion unityQuaternion2 = unityQuaternion;
					obj.Rot = unityQuaternion2;
				}
			}
			else
			{
				UnityVector3 pos = obj.Pos;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				// Field 10 works the same way for the position.
				UnityVector3 unityVector = MasterDatabaseSerializer.Read(pos, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				UnityVector3 unityVector2 = unityVector;
				obj.Pos = unityVector2;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes the lighting list as repeated field 30; a null or empty list produces no output.
	/// </summary>
	private static void Write(StadiumData obj, global::ProtoBuf.ProtoWriter writer)
	{
		// Derived StadiumData types are rejected before any output is produced.
		if (obj.GetType() != typeof(StadiumData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(StadiumData), obj.GetType());
		}
		global::System.Collections.Generic.List<StadiumLightingData> lightingDataList = obj.LightingDataList;
		if (lightingDataList != null)
		{
			using (global::System.Collections.Generic.List<StadiumLightingData>.Enumerator enumerator = lightingDataList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					StadiumLightingData obj2 = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.String, writer);
					// Each StadiumLightingData is passed to StartSubItem and written through its
					// own overload, not a base-type routine.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(obj2, writer);
					MasterDatabaseSerializer.Write(obj2, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}

	/// <summary>
	/// Reads repeated field 30 into LightingDataList, creating StadiumData lazily and skipping
	/// every other field number.
	/// </summary>
	private static StadiumData Read(StadiumData obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 30)
			{
				// A non-30 field still materializes the instance before SkipField discards the
				// payload.
				if (obj == null)
				{
					StadiumData stadiumData = new StadiumData();
					global::ProtoBuf.ProtoReader.NoteObject(stadiumData, reader);
					obj = stadiumData;
				}
				reader.SkipField();
			}
			else
			{
				if (obj == null)
				{
					StadiumData stadiumData2 = new StadiumData();
					global::ProtoBuf.ProtoReader.NoteObject(stadiumData2, reader);
					obj = stadiumData2;
				}
				global::System.Collections.Generic.List<StadiumLightingData> lightingDataList = obj.LightingDataList;
				global::System.Collections.Generic.List<StadiumLightingData> list = lightingDataList;
				if (lightingDataList == null)
				{
					lightingDataList = new global::System.Collections.Generic.List<StadiumLightingData>();
				}
				// Consecutive field-30 records are consumed in this inner loop; a different header
				// returns control to the outer loop.
				int fieldNumber = reader.FieldNumber;
				do
				{
					global::System.Collections.Generic.List<StadiumLightingData> list2 = lightingDataList;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Each lighting entry is read from null, so the list receives new objects and
					// never shares them with earlier ones.
					StadiumLightingData stadiumLightingData = MasterDatabaseSerializer.Read((StadiumLightingData)null, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list2.Add(stadiumLightingData);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// An existing list keeps its reference and gains the new entries; only a freshly
				// built list is assigned to LightingDataList.
				list = ((list == lightingDataList) ? null : lightingDataList);
				if (list != null)
				{
					obj.LightingDataList = list;
				}
			}
		}
		// With no fields present, an empty StadiumData is returned rather than null.
		if (obj == null)
		{
			StadiumData stadiumData3 = new StadiumData();
			global::ProtoBuf.ProtoReader.NoteObject(stadiumData3, reader);
			obj = stadiumData3;
		}
		return obj;
	}

	/// <summary>
	/// Writes lighting settings using spaced field numbers 10, 20, 30, 50 and 100, which a reader
	/// must match exactly.
	/// </summary>
	private static void Write(Gacha3DLightingData obj, global::ProtoBuf.ProtoWriter writer)
	{
		// Derived Gacha3DLightingData types are rejected before any output is produced.
		if (obj.GetType() != typeof(Gacha3DLightingData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Gacha3DLightingData), obj.GetType());
		}
		// The background color has no null test and is always written as field 10, with null
		// passed to StartSubItem.
		UnityColor backgroundColor = obj.BackgroundColor;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
		global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
		MasterDatabaseSerializer.Write(backgroundColor, writer);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		UnityRenderSettings renderSettings = obj.RenderSettings;
		// Render settings and lightmap settings are optional, written as fields 20 and 30 only
		// when non-null.
		if (renderSettings != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, writer);
			token = global::ProtoBuf.ProtoWriter.StartSubItem(renderSettings, writer);
			MasterDatabaseSerializer.Write(renderSettings, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		UnityLightmapSettings lightmapSettings = obj.LightmapSettings;
		if (lightmapSettings != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.String, writer);
			token = global::ProtoBuf.ProtoWriter.StartSubItem(lightmapSettings, writer);
			MasterDatabaseSerializer.Write(lightmapSettings, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		// Each model lightmap entry becomes its own field-50 sub-message holding one string-keyed
		// pair, in the dictionary's enumeration order.
		global::System.Collections.Generic.Dictionary<string, ModelLightmapData> modelLightmapDataSet = obj.ModelLightmapDataSet;
		if (modelLightmapDataSet != null)
		{
			foreach (global::System.Collections.Generic.KeyValuePair<string, ModelLightmapData> obj2 in modelLightmapDataSet)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(50, global::ProtoBuf.WireType.String, writer);
				token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
				MasterDatabaseSerializer.Write(obj2, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Realtime light entries, each pairing a string key with a float, become repeated
		// field-100 sub-messages; a null or empty dictionary writes nothing.
		global::System.Collections.Generic.Dictionary<string, float> activeRealtimeLights = obj.ActiveRealtimeLights;
		if (activeRealtimeLights != null)
		{
			foreach (global::System.Collections.Generic.KeyValuePair<string, float> obj3 in activeRealtimeLights)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, writer);
				token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
				MasterDatabaseSerializer.Write(obj3, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
	}
}
