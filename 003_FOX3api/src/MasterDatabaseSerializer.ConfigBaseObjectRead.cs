/*
 * Rebuilds a ConfigBaseObject, or one of its many subclasses, from a protobuf-net stream, and
 * picks the concrete class from the field numbers it meets. The Read method loops over field
 * headers. Field 1 fills the shared id, each field from 100 to 168 names one subclass whose own
 * fields follow as a nested message, and every other field number is skipped. When a subclass
 * field turns up after obj already exists as a different class, the current object and a fresh
 * instance of that subclass are passed to ProtoReader.Merge. The matching typed Read overload of
 * this partial class then fills the instance between StartSubItem and EndSubItem. The method ends
 * with a non-null object, creating a plain ConfigBaseObject when nothing else did.
 */
using FOX3api;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class MasterDatabaseSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Takes an existing instance to fill, or null, and reads until ReadFieldHeader returns zero,
	/// which happens when the current message or sub-message has no more data. Because obj can be
	/// replaced by a different instance partway through, callers must use the returned reference,
	/// not the one they passed in. The same source is shared with every nested overload call, so
	/// the reader's position and sub-item limits carry through the whole object tree.
	/// </summary>
	private static global::FOX3api.ConfigBaseObject Read(global::FOX3api.ConfigBaseObject obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		// Each header read here is followed by exactly one value-consuming call below: ReadInt32,
		// the StartSubItem and EndSubItem pair, or SkipField. That keeps the reader aligned on the
		// next header.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			// Every case ends in continue, so a field number with no case leaves the switch and
			// reaches the skip logic after it instead of being handled here.
			switch (num)
			{
			// Field 1 is the id shared by the whole hierarchy. It is read onto whatever instance
			// obj is at that moment, base or subclass, so it may arrive before or after a subclass
			// field.
			case 1:
				// Creates the base object only when first needed. If a subclass field arrives
				// later, this base instance is the one handed to Merge. Example: a stream of field
				// 1 with value 7 followed by field 104 first builds a ConfigBaseObject with id 7
				// here, and then case 104 replaces it with a ConfigChallengeSpecialEffect.
				if (obj == null)
				{
					object obj2 = new global::FOX3api.ConfigBaseObject();
					// Hands the new instance to ProtoReader.NoteObject right after construction
					// and before any field is assigned. Every creation path in this method follows
					// this same order.
					global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
					obj = (global::FOX3api.ConfigBaseObject)obj2;
				}
				// A repeated field 1 overwrites the earlier id, so the last value in the stream
				// wins.
				obj.id = source.ReadInt32();
				// Goes straight to the next header, so the skip logic below the switch is bypassed
				// for a field that was handled.
				continue;
			// Field 100 wraps the ConfigActionType part of the object as a length-delimited
			// sub-message. This case shows the pattern that every case from 100 to 168 repeats
			// with its own class and overload.
			case 100:
			{
				// Conversion happens only when obj exists and is not already a ConfigActionType. A
				// null obj is left null. An obj that already has this type, for example because
				// field 100 appeared twice, is reused, so its earlier data stays in place.
				if (obj != null && !(obj is global::FOX3api.ConfigActionType))
				{
					// reader and value are plain aliases of source and the current obj, passed on
					// to the Merge call below.
					global::ProtoBuf.ProtoReader reader = source;
					object value = obj;
					// The replacement instance starts out empty and is noted with the reader
					// before Merge receives it.
					object obj3 = new global::FOX3api.ConfigActionType();
					global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
					// Merge is given the current object and the new ConfigActionType, and its
					// result, cast back to the base type, replaces obj. The old instance is no
					// longer referenced here, so base data such as an already read id keeps its
					// value only if Merge brings it across.
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value, obj3);
				}
				// By this point obj is either null or expected to be a ConfigActionType; a null
				// passes through the cast unchanged.
				global::FOX3api.ConfigActionType configActionType = (global::FOX3api.ConfigActionType)obj;
				// StartSubItem limits the reader to the sub-message's length and returns a token.
				// That token must go back into the matching EndSubItem so the outer limit is
				// restored and the outer loop resumes at the next header.
				global::ProtoBuf.SubItemToken value2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				// Calls the ConfigActionType overload of Read, which reads that class's own field
				// numbers inside the sub-message. It receives null here when no earlier field
				// created obj.
				global::FOX3api.ConfigActionType result = Read(configActionType, source);
				// EndSubItem runs only after the nested read returns. It closes the sub-message
				// before the outer loop reads its next header.
				global::ProtoBuf.ProtoReader.EndSubItem(value2, source);
				// obj takes the overload's return value rather than the local variable passed in,
				// so whichever instance the overload returns is the one that later fields and the
				// caller see.
				obj = result;
				continue;
			}
			// Field 101 selects ConfigBackgroundParams. An obj of another class is first merged
			// into a fresh ConfigBackgroundParams, then that class's fields are read from the
			// nested message and the result replaces obj.
			case 101:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigBackgroundParams))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value3 = obj;
					object obj4 = new global::FOX3api.ConfigBackgroundParams();
					global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value3, obj4);
				}
				global::FOX3api.ConfigBackgroundParams configBackgroundParams = (global::FOX3api.ConfigBackgroundParams)obj;
				global::ProtoBuf.SubItemToken value4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigBackgroundParams result = Read(configBackgroundParams, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value4, source);
				obj = result;
				continue;
			}
			// Field 102 carries the ConfigBasicScene sub-message. An existing instance of that
			// class is reused as it is; anything else that is non-null is first converted through
			// Merge.
			case 102:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigBasicScene))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value5 = obj;
					object obj5 = new global::FOX3api.ConfigBasicScene();
					global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value5, obj5);
				}
				global::FOX3api.ConfigBasicScene configBasicScene = (global::FOX3api.ConfigBasicScene)obj;
				global::ProtoBuf.SubItemToken value6 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigBasicScene result = Read(configBasicScene, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value6, source);
				obj = result;
				continue;
			}
			// Field 103 maps to ConfigBGM and follows the same steps as field 100: convert if
			// needed, StartSubItem, nested Read, EndSubItem, then reassign obj.
			case 103:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigBGM))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value7 = obj;
					object obj6 = new global::FOX3api.ConfigBGM();
					global::ProtoBuf.ProtoReader.NoteObject(obj6, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value7, obj6);
				}
				global::FOX3api.ConfigBGM configBGM = (global::FOX3api.ConfigBGM)obj;
				global::ProtoBuf.SubItemToken value8 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigBGM result = Read(configBGM, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value8, source);
				obj = result;
				continue;
			}
			// Field 104 maps to ConfigChallengeSpecialEffect. In the id 7 example above, this is
			// where the base instance is swapped for the subclass before the nested fields are
			// read.
			case 104:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigChallengeSpecialEffect))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value9 = obj;
					object obj7 = new global::FOX3api.ConfigChallengeSpecialEffect();
					global::ProtoBuf.ProtoReader.NoteObject(obj7, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value9, obj7);
				}
				global::FOX3api.ConfigChallengeSpecialEffect configChallengeSpecialEffect = (global::FOX3api.ConfigChallengeSpecialEffect)obj;
				global::ProtoBuf.SubItemToken value10 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigChallengeSpecialEffect result = Read(configChallengeSpecialEffect, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value10, source);
				obj = result;
				continue;
			}
			// Field 105 maps to ConfigChallengeSpecialTurns. As in each subtype case, a null obj
			// skips conversion and goes into the nested Read as null.
			case 105:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigChallengeSpecialTurns))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value11 = obj;
					object obj8 = new global::FOX3api.ConfigChallengeSpecialTurns();
					global::ProtoBuf.ProtoReader.NoteObject(obj8, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value11, obj8);
				}
				global::FOX3api.ConfigChallengeSpecialTurns configChallengeSpecialTurns = (global::FOX3api.ConfigChallengeSpecialTurns)obj;
				global::ProtoBuf.SubItemToken value12 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigChallengeSpecialTurns result = Read(configChallengeSpecialTurns, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value12, source);
				obj = result;
				continue;
			}
			// Field 106 carries ConfigChallengeStory data. The type test guards the Merge, so a
			// stream that repeats field 106 keeps filling the same instance rather than building a
			// new one each time.
			case 106:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigChallengeStory))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value13 = obj;
					object obj9 = new global::FOX3api.ConfigChallengeStory();
					global::ProtoBuf.ProtoReader.NoteObject(obj9, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value13, obj9);
				}
				global::FOX3api.ConfigChallengeStory configChallengeStory = (global::FOX3api.ConfigChallengeStory)obj;
				global::ProtoBuf.SubItemToken value14 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigChallengeStory result = Read(configChallengeStory, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value14, source);
				obj = result;
				continue;
			}
			// Field 107 maps to ConfigChallengeSuccessCoeff. The token from StartSubItem stays
			// local to this case and is handed back to EndSubItem before the loop continues.
			case 107:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigChallengeSuccessCoeff))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value15 = obj;
					object obj10 = new global::FOX3api.ConfigChallengeSuccessCoeff();
					global::ProtoBuf.ProtoReader.NoteObject(obj10, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value15, obj10);
				}
				global::FOX3api.ConfigChallengeSuccessCoeff configChallengeSuccessCoeff = (global::FOX3api.ConfigChallengeSuccessCoeff)obj;
				global::ProtoBuf.SubItemToken value16 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigChallengeSuccessCoeff result = Read(configChallengeSuccessCoeff, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value16, source);
				obj = result;
				continue;
			}
			// Field 108 maps to ConfigClientParams. The ConfigClientParams overload of Read
			// decides which field numbers inside the sub-message it handles; this case only frames
			// the sub-message and swaps the instance.
			case 108:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigClientParams))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value17 = obj;
					object obj11 = new global::FOX3api.ConfigClientParams();
					global::ProtoBuf.ProtoReader.NoteObject(obj11, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value17, obj11);
				}
				global::FOX3api.ConfigClientParams configClientParams = (global::FOX3api.ConfigClientParams)obj;
				global::ProtoBuf.SubItemToken value18 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigClientParams result = Read(configClientParams, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value18, source);
				obj = result;
				continue;
			}
			// Field 109 selects ConfigDefaultUserName. A base or other-typed obj is converted
			// through Merge before the sub-message is read into the new instance.
			case 109:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigDefaultUserName))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value19 = obj;
					object obj12 = new global::FOX3api.ConfigDefaultUserName();
					global::ProtoBuf.ProtoReader.NoteObject(obj12, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value19, obj12);
				}
				global::FOX3api.ConfigDefaultUserName configDefaultUserName = (global::FOX3api.ConfigDefaultUserName)obj;
				global::ProtoBuf.SubItemToken value20 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigDefaultUserName result = Read(configDefaultUserName, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value20, source);
				obj = result;
				continue;
			}
			// Field 110 maps to ConfigEventToSE. After this case obj holds whatever the
			// ConfigEventToSE overload returned, and a later field 1 in the outer message would
			// set the id on that instance.
			case 110:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigEventToSE))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value21 = obj;
					object obj13 = new global::FOX3api.ConfigEventToSE();
					global::ProtoBuf.ProtoReader.NoteObject(obj13, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value21, obj13);
				}
				global::FOX3api.ConfigEventToSE configEventToSE = (global::FOX3api.ConfigEventToSE)obj;
				global::ProtoBuf.SubItemToken value22 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigEventToSE result = Read(configEventToSE, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value22, source);
				obj = result;
				continue;
			}
			// Field 111 maps to ConfigExtraJunkPlayers. Like every subtype field, it is framed as
			// a nested message between StartSubItem and EndSubItem.
			case 111:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigExtraJunkPlayers))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value23 = obj;
					object obj14 = new global::FOX3api.ConfigExtraJunkPlayers();
					global::ProtoBuf.ProtoReader.NoteObject(obj14, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value23, obj14);
				}
				global::FOX3api.ConfigExtraJunkPlayers configExtraJunkPlayers = (global::FOX3api.ConfigExtraJunkPlayers)obj;
				global::ProtoBuf.SubItemToken value24 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigExtraJunkPlayers result = Read(configExtraJunkPlayers, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value24, source);
				obj = result;
				continue;
			}
			// Field 112 maps to ConfigFormationDefinition. If obj is a ConfigBaseObject built by
			// field 1, that instance is handed to Merge together with the new
			// ConfigFormationDefinition first.
			case 112:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigFormationDefinition))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value25 = obj;
					object obj15 = new global::FOX3api.ConfigFormationDefinition();
					global::ProtoBuf.ProtoReader.NoteObject(obj15, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value25, obj15);
				}
				global::FOX3api.ConfigFormationDefinition configFormationDefinition = (global::FOX3api.ConfigFormationDefinition)obj;
				global::ProtoBuf.SubItemToken value26 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigFormationDefinition result = Read(configFormationDefinition, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value26, source);
				obj = result;
				continue;
			}
			// Field 113 maps to ConfigFriends. The reassignment of obj at the end of the case is
			// what lets the subclass instance, not the earlier one, reach the caller.
			case 113:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigFriends))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value27 = obj;
					object obj16 = new global::FOX3api.ConfigFriends();
					global::ProtoBuf.ProtoReader.NoteObject(obj16, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value27, obj16);
				}
				global::FOX3api.ConfigFriends configFriends = (global::FOX3api.ConfigFriends)obj;
				global::ProtoBuf.SubItemToken value28 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigFriends result = Read(configFriends, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value28, source);
				obj = result;
				continue;
			}
			// Field 114 selects ConfigGrowthType and reads its nested fields through the
			// ConfigGrowthType overload of Read.
			case 114:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigGrowthType))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value29 = obj;
					object obj17 = new global::FOX3api.ConfigGrowthType();
					global::ProtoBuf.ProtoReader.NoteObject(obj17, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value29, obj17);
				}
				global::FOX3api.ConfigGrowthType configGrowthType = (global::FOX3api.ConfigGrowthType)obj;
				global::ProtoBuf.SubItemToken value30 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigGrowthType result = Read(configGrowthType, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value30, source);
				obj = result;
				continue;
			}
			// Field 115 maps to ConfigHelpItem. Conversion, framing and reassignment follow the
			// field 100 case step for step.
			case 115:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigHelpItem))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value31 = obj;
					object obj18 = new global::FOX3api.ConfigHelpItem();
					global::ProtoBuf.ProtoReader.NoteObject(obj18, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value31, obj18);
				}
				global::FOX3api.ConfigHelpItem configHelpItem = (global::FOX3api.ConfigHelpItem)obj;
				global::ProtoBuf.SubItemToken value32 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigHelpItem result = Read(configHelpItem, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value32, source);
				obj = result;
				continue;
			}
			// Field 116 maps to ConfigInitialItem. The type test uses is, so an obj of any class
			// deriving from ConfigInitialItem would also be kept without calling Merge.
			case 116:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigInitialItem))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value33 = obj;
					object obj19 = new global::FOX3api.ConfigInitialItem();
					global::ProtoBuf.ProtoReader.NoteObject(obj19, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value33, obj19);
				}
				global::FOX3api.ConfigInitialItem configInitialItem = (global::FOX3api.ConfigInitialItem)obj;
				global::ProtoBuf.SubItemToken value34 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigInitialItem result = Read(configInitialItem, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value34, source);
				obj = result;
				continue;
			}
			// Field 117 carries ConfigInitialPresent data in a length-delimited sub-message.
			// EndSubItem uses the token from StartSubItem to close that sub-message.
			case 117:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigInitialPresent))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value35 = obj;
					object obj20 = new global::FOX3api.ConfigInitialPresent();
					global::ProtoBuf.ProtoReader.NoteObject(obj20, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value35, obj20);
				}
				global::FOX3api.ConfigInitialPresent configInitialPresent = (global::FOX3api.ConfigInitialPresent)obj;
				global::ProtoBuf.SubItemToken value36 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigInitialPresent result = Read(configInitialPresent, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value36, source);
				obj = result;
				continue;
			}
			// Field 118 maps to ConfigInitialUser. A non-null obj of another class is handed to
			// Merge along with a fresh ConfigInitialUser, which NoteObject registers first.
			case 118:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigInitialUser))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value37 = obj;
					object obj21 = new global::FOX3api.ConfigInitialUser();
					global::ProtoBuf.ProtoReader.NoteObject(obj21, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value37, obj21);
				}
				global::FOX3api.ConfigInitialUser configInitialUser = (global::FOX3api.ConfigInitialUser)obj;
				global::ProtoBuf.SubItemToken value38 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigInitialUser result = Read(configInitialUser, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value38, source);
				obj = result;
				continue;
			}
			// Field 119 maps to ConfigItem. Its overload reads the nested message, and the value
			// it returns replaces obj.
			case 119:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigItem))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value39 = obj;
					object obj22 = new global::FOX3api.ConfigItem();
					global::ProtoBuf.ProtoReader.NoteObject(obj22, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value39, obj22);
				}
				global::FOX3api.ConfigItem configItem = (global::FOX3api.ConfigItem)obj;
				global::ProtoBuf.SubItemToken value40 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigItem result = Read(configItem, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value40, source);
				obj = result;
				continue;
			}
			// Field 120 maps to ConfigItemReward, which is a different class from field 121's
			// ConfigItemRewards. Each number dispatches to its own class and its own overload.
			case 120:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigItemReward))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value41 = obj;
					object obj23 = new global::FOX3api.ConfigItemReward();
					global::ProtoBuf.ProtoReader.NoteObject(obj23, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value41, obj23);
				}
				global::FOX3api.ConfigItemReward configItemReward = (global::FOX3api.ConfigItemReward)obj;
				global::ProtoBuf.SubItemToken value42 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigItemReward result = Read(configItemReward, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value42, source);
				obj = result;
				continue;
			}
			// Field 121 maps to ConfigItemRewards and goes through Merge again whenever obj
			// currently holds a class that is not a ConfigItemRewards.
			case 121:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigItemRewards))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value43 = obj;
					object obj24 = new global::FOX3api.ConfigItemRewards();
					global::ProtoBuf.ProtoReader.NoteObject(obj24, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value43, obj24);
				}
				global::FOX3api.ConfigItemRewards configItemRewards = (global::FOX3api.ConfigItemRewards)obj;
				global::ProtoBuf.SubItemToken value44 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigItemRewards result = Read(configItemRewards, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value44, source);
				obj = result;
				continue;
			}
			// Field 122 maps to ConfigItemTableReward and follows the shared subtype sequence
			// without any differences.
			case 122:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigItemTableReward))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value45 = obj;
					object obj25 = new global::FOX3api.ConfigItemTableReward();
					global::ProtoBuf.ProtoReader.NoteObject(obj25, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value45, obj25);
				}
				global::FOX3api.ConfigItemTableReward configItemTableReward = (global::FOX3api.ConfigItemTableReward)obj;
				global::ProtoBuf.SubItemToken value46 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigItemTableReward result = Read(configItemTableReward, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value46, source);
				obj = result;
				continue;
			}
			// Field 123 maps to ConfigKadaiCondition. The ConfigKadaiCondition overload receives
			// the instance, converted if needed, and reads the sub-message's fields into it.
			case 123:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigKadaiCondition))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value47 = obj;
					object obj26 = new global::FOX3api.ConfigKadaiCondition();
					global::ProtoBuf.ProtoReader.NoteObject(obj26, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value47, obj26);
				}
				global::FOX3api.ConfigKadaiCondition configKadaiCondition = (global::FOX3api.ConfigKadaiCondition)obj;
				global::ProtoBuf.SubItemToken value48 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigKadaiCondition result = Read(configKadaiCondition, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value48, source);
				obj = result;
				continue;
			}
			// Field 124 selects ConfigKadaiFilter. Conversion is skipped when obj is null or is
			// already a ConfigKadaiFilter.
			case 124:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigKadaiFilter))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value49 = obj;
					object obj27 = new global::FOX3api.ConfigKadaiFilter();
					global::ProtoBuf.ProtoReader.NoteObject(obj27, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value49, obj27);
				}
				global::FOX3api.ConfigKadaiFilter configKadaiFilter = (global::FOX3api.ConfigKadaiFilter)obj;
				global::ProtoBuf.SubItemToken value50 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigKadaiFilter result = Read(configKadaiFilter, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value50, source);
				obj = result;
				continue;
			}
			// Field 125 maps to ConfigKadaiItem. The sub-message is opened after the type
			// conversion, so the nested read starts on the instance that the conversion produced.
			case 125:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigKadaiItem))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value51 = obj;
					object obj28 = new global::FOX3api.ConfigKadaiItem();
					global::ProtoBuf.ProtoReader.NoteObject(obj28, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value51, obj28);
				}
				global::FOX3api.ConfigKadaiItem configKadaiItem = (global::FOX3api.ConfigKadaiItem)obj;
				global::ProtoBuf.SubItemToken value52 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigKadaiItem result = Read(configKadaiItem, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value52, source);
				obj = result;
				continue;
			}
			// Field 126 maps to ConfigKadaiItemRarity, which is read through its own overload
			// inside the StartSubItem and EndSubItem pair.
			case 126:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigKadaiItemRarity))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value53 = obj;
					object obj29 = new global::FOX3api.ConfigKadaiItemRarity();
					global::ProtoBuf.ProtoReader.NoteObject(obj29, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value53, obj29);
				}
				global::FOX3api.ConfigKadaiItemRarity configKadaiItemRarity = (global::FOX3api.ConfigKadaiItemRarity)obj;
				global::ProtoBuf.SubItemToken value54 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigKadaiItemRarity result = Read(configKadaiItemRarity, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value54, source);
				obj = result;
				continue;
			}
			// Field 127 maps to ConfigKadaiManager. Merge is used only when obj is non-null and of
			// another class.
			case 127:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigKadaiManager))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value55 = obj;
					object obj30 = new global::FOX3api.ConfigKadaiManager();
					global::ProtoBuf.ProtoReader.NoteObject(obj30, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value55, obj30);
				}
				global::FOX3api.ConfigKadaiManager configKadaiManager = (global::FOX3api.ConfigKadaiManager)obj;
				global::ProtoBuf.SubItemToken value56 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigKadaiManager result = Read(configKadaiManager, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value56, source);
				obj = result;
				continue;
			}
			// Field 128 carries ConfigKadaiManagerMessage. The overload's result, not the cast
			// taken before the call, becomes the new obj.
			case 128:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigKadaiManagerMessage))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value57 = obj;
					object obj31 = new global::FOX3api.ConfigKadaiManagerMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj31, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value57, obj31);
				}
				global::FOX3api.ConfigKadaiManagerMessage configKadaiManagerMessage = (global::FOX3api.ConfigKadaiManagerMessage)obj;
				global::ProtoBuf.SubItemToken value58 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigKadaiManagerMessage result = Read(configKadaiManagerMessage, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value58, source);
				obj = result;
				continue;
			}
			// Field 129 maps to ConfigKadaiManagerRarity and follows the same pattern as the other
			// Kadai-prefixed cases in fields 123 to 129.
			case 129:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigKadaiManagerRarity))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value59 = obj;
					object obj32 = new global::FOX3api.ConfigKadaiManagerRarity();
					global::ProtoBuf.ProtoReader.NoteObject(obj32, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value59, obj32);
				}
				global::FOX3api.ConfigKadaiManagerRarity configKadaiManagerRarity = (global::FOX3api.ConfigKadaiManagerRarity)obj;
				global::ProtoBuf.SubItemToken value60 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigKadaiManagerRarity result = Read(configKadaiManagerRarity, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value60, source);
				obj = result;
				continue;
			}
			// Field 130 maps to ConfigLevelInformation. Its nested fields are read inside the
			// sub-message limit set by StartSubItem.
			case 130:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigLevelInformation))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value61 = obj;
					object obj33 = new global::FOX3api.ConfigLevelInformation();
					global::ProtoBuf.ProtoReader.NoteObject(obj33, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value61, obj33);
				}
				global::FOX3api.ConfigLevelInformation configLevelInformation = (global::FOX3api.ConfigLevelInformation)obj;
				global::ProtoBuf.SubItemToken value62 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigLevelInformation result = Read(configLevelInformation, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value62, source);
				obj = result;
				continue;
			}
			// Field 131 selects ConfigLocalizedField and converts obj first when it holds a
			// different class.
			case 131:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigLocalizedField))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value63 = obj;
					object obj34 = new global::FOX3api.ConfigLocalizedField();
					global::ProtoBuf.ProtoReader.NoteObject(obj34, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value63, obj34);
				}
				global::FOX3api.ConfigLocalizedField configLocalizedField = (global::FOX3api.ConfigLocalizedField)obj;
				global::ProtoBuf.SubItemToken value64 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigLocalizedField result = Read(configLocalizedField, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value64, source);
				obj = result;
				continue;
			}
			// Field 132 maps to ConfigMatch. If this field appears again, the existing ConfigMatch
			// instance is reused.
			case 132:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigMatch))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value65 = obj;
					object obj35 = new global::FOX3api.ConfigMatch();
					global::ProtoBuf.ProtoReader.NoteObject(obj35, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value65, obj35);
				}
				global::FOX3api.ConfigMatch configMatch = (global::FOX3api.ConfigMatch)obj;
				global::ProtoBuf.SubItemToken value66 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigMatch result = Read(configMatch, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value66, source);
				obj = result;
				continue;
			}
			// Field 133 maps to ConfigMatchExperience and reads its sub-message through the
			// matching overload.
			case 133:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigMatchExperience))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value67 = obj;
					object obj36 = new global::FOX3api.ConfigMatchExperience();
					global::ProtoBuf.ProtoReader.NoteObject(obj36, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value67, obj36);
				}
				global::FOX3api.ConfigMatchExperience configMatchExperience = (global::FOX3api.ConfigMatchExperience)obj;
				global::ProtoBuf.SubItemToken value68 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigMatchExperience result = Read(configMatchExperience, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value68, source);
				obj = result;
				continue;
			}
			// Field 134 maps to ConfigMaxUser. As in every subtype case, the new instance is noted
			// with the reader before Merge receives it.
			case 134:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigMaxUser))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value69 = obj;
					object obj37 = new global::FOX3api.ConfigMaxUser();
					global::ProtoBuf.ProtoReader.NoteObject(obj37, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value69, obj37);
				}
				global::FOX3api.ConfigMaxUser configMaxUser = (global::FOX3api.ConfigMaxUser)obj;
				global::ProtoBuf.SubItemToken value70 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigMaxUser result = Read(configMaxUser, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value70, source);
				obj = result;
				continue;
			}
			// Field 135 maps to ConfigNaviCondition and is framed, read and reassigned exactly as
			// field 100 is.
			case 135:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigNaviCondition))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value71 = obj;
					object obj38 = new global::FOX3api.ConfigNaviCondition();
					global::ProtoBuf.ProtoReader.NoteObject(obj38, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value71, obj38);
				}
				global::FOX3api.ConfigNaviCondition configNaviCondition = (global::FOX3api.ConfigNaviCondition)obj;
				global::ProtoBuf.SubItemToken value72 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigNaviCondition result = Read(configNaviCondition, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value72, source);
				obj = result;
				continue;
			}
			// Field 136 selects ConfigNavigatorDetail. The EndSubItem call returns the reader to
			// the outer message so the loop can read the next header.
			case 136:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigNavigatorDetail))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value73 = obj;
					object obj39 = new global::FOX3api.ConfigNavigatorDetail();
					global::ProtoBuf.ProtoReader.NoteObject(obj39, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value73, obj39);
				}
				global::FOX3api.ConfigNavigatorDetail configNavigatorDetail = (global::FOX3api.ConfigNavigatorDetail)obj;
				global::ProtoBuf.SubItemToken value74 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigNavigatorDetail result = Read(configNavigatorDetail, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value74, source);
				obj = result;
				continue;
			}
			// Field 137 maps to ConfigPlayer, the first of the ConfigPlayer-prefixed classes in
			// fields 137 to 146, each of which has its own case.
			case 137:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigPlayer))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value75 = obj;
					object obj40 = new global::FOX3api.ConfigPlayer();
					global::ProtoBuf.ProtoReader.NoteObject(obj40, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value75, obj40);
				}
				global::FOX3api.ConfigPlayer configPlayer = (global::FOX3api.ConfigPlayer)obj;
				global::ProtoBuf.SubItemToken value76 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigPlayer result = Read(configPlayer, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value76, source);
				obj = result;
				continue;
			}
			// Field 138 maps to ConfigPlayerLeague, going through Merge when the current obj is of
			// another class and then through its own overload.
			case 138:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigPlayerLeague))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value77 = obj;
					object obj41 = new global::FOX3api.ConfigPlayerLeague();
					global::ProtoBuf.ProtoReader.NoteObject(obj41, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value77, obj41);
				}
				global::FOX3api.ConfigPlayerLeague configPlayerLeague = (global::FOX3api.ConfigPlayerLeague)obj;
				global::ProtoBuf.SubItemToken value78 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigPlayerLeague result = Read(configPlayerLeague, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value78, source);
				obj = result;
				continue;
			}
			// Field 139 maps to ConfigPlayerNationality and uses the shared conversion and framing
			// steps.
			case 139:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigPlayerNationality))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value79 = obj;
					object obj42 = new global::FOX3api.ConfigPlayerNationality();
					global::ProtoBuf.ProtoReader.NoteObject(obj42, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value79, obj42);
				}
				global::FOX3api.ConfigPlayerNationality configPlayerNationality = (global::FOX3api.ConfigPlayerNationality)obj;
				global::ProtoBuf.SubItemToken value80 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigPlayerNationality result = Read(configPlayerNationality, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value80, source);
				obj = result;
				continue;
			}
			// Field 140 maps to ConfigPlayerParameterRarity. A null obj reaches the overload
			// unchanged.
			case 140:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigPlayerParameterRarity))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value81 = obj;
					object obj43 = new global::FOX3api.ConfigPlayerParameterRarity();
					global::ProtoBuf.ProtoReader.NoteObject(obj43, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value81, obj43);
				}
				global::FOX3api.ConfigPlayerParameterRarity configPlayerParameterRarity = (global::FOX3api.ConfigPlayerParameterRarity)obj;
				global::ProtoBuf.SubItemToken value82 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigPlayerParameterRarity result = Read(configPlayerParameterRarity, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value82, source);
				obj = result;
				continue;
			}
			// Field 141 maps to ConfigPlayerPosition, which is separate from the group and
			// subgroup classes of fields 142 and 143.
			case 141:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigPlayerPosition))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value83 = obj;
					object obj44 = new global::FOX3api.ConfigPlayerPosition();
					global::ProtoBuf.ProtoReader.NoteObject(obj44, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value83, obj44);
				}
				global::FOX3api.ConfigPlayerPosition configPlayerPosition = (global::FOX3api.ConfigPlayerPosition)obj;
				global::ProtoBuf.SubItemToken value84 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigPlayerPosition result = Read(configPlayerPosition, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value84, source);
				obj = result;
				continue;
			}
			// Field 142 maps to ConfigPlayerPositionGroup and uses its own overload for the nested
			// read.
			case 142:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigPlayerPositionGroup))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value85 = obj;
					object obj45 = new global::FOX3api.ConfigPlayerPositionGroup();
					global::ProtoBuf.ProtoReader.NoteObject(obj45, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value85, obj45);
				}
				global::FOX3api.ConfigPlayerPositionGroup configPlayerPositionGroup = (global::FOX3api.ConfigPlayerPositionGroup)obj;
				global::ProtoBuf.SubItemToken value86 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigPlayerPositionGroup result = Read(configPlayerPositionGroup, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value86, source);
				obj = result;
				continue;
			}
			// Field 143 maps to ConfigPlayerPositionSubGroup. An obj left by field 142 is merged
			// into a new instance unless it is also a ConfigPlayerPositionSubGroup.
			case 143:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigPlayerPositionSubGroup))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value87 = obj;
					object obj46 = new global::FOX3api.ConfigPlayerPositionSubGroup();
					global::ProtoBuf.ProtoReader.NoteObject(obj46, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value87, obj46);
				}
				global::FOX3api.ConfigPlayerPositionSubGroup configPlayerPositionSubGroup = (global::FOX3api.ConfigPlayerPositionSubGroup)obj;
				global::ProtoBuf.SubItemToken value88 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigPlayerPositionSubGroup result = Read(configPlayerPositionSubGroup, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value88, source);
				obj = result;
				continue;
			}
			// Field 144 maps to ConfigPlayerRewards. Its result replaces obj before the loop
			// continues.
			case 144:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigPlayerRewards))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value89 = obj;
					object obj47 = new global::FOX3api.ConfigPlayerRewards();
					global::ProtoBuf.ProtoReader.NoteObject(obj47, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value89, obj47);
				}
				global::FOX3api.ConfigPlayerRewards configPlayerRewards = (global::FOX3api.ConfigPlayerRewards)obj;
				global::ProtoBuf.SubItemToken value90 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigPlayerRewards result = Read(configPlayerRewards, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value90, source);
				obj = result;
				continue;
			}
			// Field 145 maps to ConfigPlayerTableReward and follows the shared pattern step for
			// step.
			case 145:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigPlayerTableReward))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value91 = obj;
					object obj48 = new global::FOX3api.ConfigPlayerTableReward();
					global::ProtoBuf.ProtoReader.NoteObject(obj48, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value91, obj48);
				}
				global::FOX3api.ConfigPlayerTableReward configPlayerTableReward = (global::FOX3api.ConfigPlayerTableReward)obj;
				global::ProtoBuf.SubItemToken value92 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigPlayerTableReward result = Read(configPlayerTableReward, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value92, source);
				obj = result;
				continue;
			}
			// Field 146 maps to ConfigPlayerTeam and closes the run of ConfigPlayer-prefixed
			// fields.
			case 146:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigPlayerTeam))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value93 = obj;
					object obj49 = new global::FOX3api.ConfigPlayerTeam();
					global::ProtoBuf.ProtoReader.NoteObject(obj49, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value93, obj49);
				}
				global::FOX3api.ConfigPlayerTeam configPlayerTeam = (global::FOX3api.ConfigPlayerTeam)obj;
				global::ProtoBuf.SubItemToken value94 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigPlayerTeam result = Read(configPlayerTeam, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value94, source);
				obj = result;
				continue;
			}
			// Field 147 maps to ConfigPresentBoxExpiration. Its sub-message is read by that
			// class's overload.
			case 147:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigPresentBoxExpiration))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value95 = obj;
					object obj50 = new global::FOX3api.ConfigPresentBoxExpiration();
					global::ProtoBuf.ProtoReader.NoteObject(obj50, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value95, obj50);
				}
				global::FOX3api.ConfigPresentBoxExpiration configPresentBoxExpiration = (global::FOX3api.ConfigPresentBoxExpiration)obj;
				global::ProtoBuf.SubItemToken value96 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigPresentBoxExpiration result = Read(configPresentBoxExpiration, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value96, source);
				obj = result;
				continue;
			}
			// Field 148 maps to ConfigPvpLeagueDefinition, the first of the ConfigPvp-prefixed
			// classes in fields 148 to 153.
			case 148:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigPvpLeagueDefinition))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value97 = obj;
					object obj51 = new global::FOX3api.ConfigPvpLeagueDefinition();
					global::ProtoBuf.ProtoReader.NoteObject(obj51, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value97, obj51);
				}
				global::FOX3api.ConfigPvpLeagueDefinition configPvpLeagueDefinition = (global::FOX3api.ConfigPvpLeagueDefinition)obj;
				global::ProtoBuf.SubItemToken value98 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigPvpLeagueDefinition result = Read(configPvpLeagueDefinition, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value98, source);
				obj = result;
				continue;
			}
			// Field 149 maps to ConfigPvpLeagueDetail and converts obj through Merge when it holds
			// a different class.
			case 149:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigPvpLeagueDetail))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value99 = obj;
					object obj52 = new global::FOX3api.ConfigPvpLeagueDetail();
					global::ProtoBuf.ProtoReader.NoteObject(obj52, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value99, obj52);
				}
				global::FOX3api.ConfigPvpLeagueDetail configPvpLeagueDetail = (global::FOX3api.ConfigPvpLeagueDetail)obj;
				global::ProtoBuf.SubItemToken value100 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigPvpLeagueDetail result = Read(configPvpLeagueDetail, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value100, source);
				obj = result;
				continue;
			}
			// Field 150 maps to ConfigPvpLeagueDivision. The nested Read receives the converted or
			// reused instance, or null.
			case 150:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigPvpLeagueDivision))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value101 = obj;
					object obj53 = new global::FOX3api.ConfigPvpLeagueDivision();
					global::ProtoBuf.ProtoReader.NoteObject(obj53, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value101, obj53);
				}
				global::FOX3api.ConfigPvpLeagueDivision configPvpLeagueDivision = (global::FOX3api.ConfigPvpLeagueDivision)obj;
				global::ProtoBuf.SubItemToken value102 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigPvpLeagueDivision result = Read(configPvpLeagueDivision, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value102, source);
				obj = result;
				continue;
			}
			// Field 151 maps to ConfigPvpRewardsByRank and frames its data with the StartSubItem
			// and EndSubItem pair.
			case 151:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigPvpRewardsByRank))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value103 = obj;
					object obj54 = new global::FOX3api.ConfigPvpRewardsByRank();
					global::ProtoBuf.ProtoReader.NoteObject(obj54, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value103, obj54);
				}
				global::FOX3api.ConfigPvpRewardsByRank configPvpRewardsByRank = (global::FOX3api.ConfigPvpRewardsByRank)obj;
				global::ProtoBuf.SubItemToken value104 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigPvpRewardsByRank result = Read(configPvpRewardsByRank, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value104, source);
				obj = result;
				continue;
			}
			// Field 152 maps to ConfigPvpSeason. The overload's return value becomes the new obj.
			case 152:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigPvpSeason))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value105 = obj;
					object obj55 = new global::FOX3api.ConfigPvpSeason();
					global::ProtoBuf.ProtoReader.NoteObject(obj55, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value105, obj55);
				}
				global::FOX3api.ConfigPvpSeason configPvpSeason = (global::FOX3api.ConfigPvpSeason)obj;
				global::ProtoBuf.SubItemToken value106 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigPvpSeason result = Read(configPvpSeason, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value106, source);
				obj = result;
				continue;
			}
			// Field 153 maps to ConfigPvpStadium, the last of the ConfigPvp-prefixed cases.
			case 153:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigPvpStadium))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value107 = obj;
					object obj56 = new global::FOX3api.ConfigPvpStadium();
					global::ProtoBuf.ProtoReader.NoteObject(obj56, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value107, obj56);
				}
				global::FOX3api.ConfigPvpStadium configPvpStadium = (global::FOX3api.ConfigPvpStadium)obj;
				global::ProtoBuf.SubItemToken value108 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigPvpStadium result = Read(configPvpStadium, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value108, source);
				obj = result;
				continue;
			}
			// Field 154 maps to ConfigQuests and follows the shared subtype sequence.
			case 154:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigQuests))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value109 = obj;
					object obj57 = new global::FOX3api.ConfigQuests();
					global::ProtoBuf.ProtoReader.NoteObject(obj57, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value109, obj57);
				}
				global::FOX3api.ConfigQuests configQuests = (global::FOX3api.ConfigQuests)obj;
				global::ProtoBuf.SubItemToken value110 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigQuests result = Read(configQuests, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value110, source);
				obj = result;
				continue;
			}
			// Field 155 maps to ConfigRangeRewardTable. A repeat of the field reuses the existing
			// instance rather than merging again.
			case 155:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigRangeRewardTable))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value111 = obj;
					object obj58 = new global::FOX3api.ConfigRangeRewardTable();
					global::ProtoBuf.ProtoReader.NoteObject(obj58, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value111, obj58);
				}
				global::FOX3api.ConfigRangeRewardTable configRangeRewardTable = (global::FOX3api.ConfigRangeRewardTable)obj;
				global::ProtoBuf.SubItemToken value112 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigRangeRewardTable result = Read(configRangeRewardTable, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value112, source);
				obj = result;
				continue;
			}
			// Field 156 maps to ConfigRarity. Its type test checks only ConfigRarity, so an obj
			// created by another rarity-named field is converted through Merge unless it is also a
			// ConfigRarity.
			case 156:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigRarity))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value113 = obj;
					object obj59 = new global::FOX3api.ConfigRarity();
					global::ProtoBuf.ProtoReader.NoteObject(obj59, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value113, obj59);
				}
				global::FOX3api.ConfigRarity configRarity = (global::FOX3api.ConfigRarity)obj;
				global::ProtoBuf.SubItemToken value114 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigRarity result = Read(configRarity, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value114, source);
				obj = result;
				continue;
			}
			// Field 157 maps to ConfigScreenToBGM and reads its own fields through the matching
			// overload.
			case 157:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigScreenToBGM))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value115 = obj;
					object obj60 = new global::FOX3api.ConfigScreenToBGM();
					global::ProtoBuf.ProtoReader.NoteObject(obj60, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value115, obj60);
				}
				global::FOX3api.ConfigScreenToBGM configScreenToBGM = (global::FOX3api.ConfigScreenToBGM)obj;
				global::ProtoBuf.SubItemToken value116 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigScreenToBGM result = Read(configScreenToBGM, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value116, source);
				obj = result;
				continue;
			}
			// Field 158 maps to ConfigScreenTopNotice. The instance is noted with the reader
			// before Merge fills it.
			case 158:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigScreenTopNotice))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value117 = obj;
					object obj61 = new global::FOX3api.ConfigScreenTopNotice();
					global::ProtoBuf.ProtoReader.NoteObject(obj61, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value117, obj61);
				}
				global::FOX3api.ConfigScreenTopNotice configScreenTopNotice = (global::FOX3api.ConfigScreenTopNotice)obj;
				global::ProtoBuf.SubItemToken value118 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigScreenTopNotice result = Read(configScreenTopNotice, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value118, source);
				obj = result;
				continue;
			}
			// Field 159 maps to ConfigSE and is converted, framed and reassigned as in field 100.
			case 159:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigSE))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value119 = obj;
					object obj62 = new global::FOX3api.ConfigSE();
					global::ProtoBuf.ProtoReader.NoteObject(obj62, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value119, obj62);
				}
				global::FOX3api.ConfigSE configSE = (global::FOX3api.ConfigSE)obj;
				global::ProtoBuf.SubItemToken value120 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigSE result = Read(configSE, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value120, source);
				obj = result;
				continue;
			}
			// Field 160 maps to ConfigSelectionInfo. A null obj skips conversion and is passed to
			// the overload as null.
			case 160:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigSelectionInfo))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value121 = obj;
					object obj63 = new global::FOX3api.ConfigSelectionInfo();
					global::ProtoBuf.ProtoReader.NoteObject(obj63, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value121, obj63);
				}
				global::FOX3api.ConfigSelectionInfo configSelectionInfo = (global::FOX3api.ConfigSelectionInfo)obj;
				global::ProtoBuf.SubItemToken value122 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigSelectionInfo result = Read(configSelectionInfo, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value122, source);
				obj = result;
				continue;
			}
			// Field 161 maps to ConfigShopItem. EndSubItem restores the outer limit after the
			// nested read.
			case 161:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigShopItem))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value123 = obj;
					object obj64 = new global::FOX3api.ConfigShopItem();
					global::ProtoBuf.ProtoReader.NoteObject(obj64, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value123, obj64);
				}
				global::FOX3api.ConfigShopItem configShopItem = (global::FOX3api.ConfigShopItem)obj;
				global::ProtoBuf.SubItemToken value124 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigShopItem result = Read(configShopItem, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value124, source);
				obj = result;
				continue;
			}
			// Field 162 maps to ConfigTacticPoint and uses its own overload for the nested fields.
			case 162:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigTacticPoint))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value125 = obj;
					object obj65 = new global::FOX3api.ConfigTacticPoint();
					global::ProtoBuf.ProtoReader.NoteObject(obj65, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value125, obj65);
				}
				global::FOX3api.ConfigTacticPoint configTacticPoint = (global::FOX3api.ConfigTacticPoint)obj;
				global::ProtoBuf.SubItemToken value126 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigTacticPoint result = Read(configTacticPoint, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value126, source);
				obj = result;
				continue;
			}
			// Field 163 maps to ConfigTeamItemPlayers and goes through Merge when obj is non-null
			// and of another class.
			case 163:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigTeamItemPlayers))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value127 = obj;
					object obj66 = new global::FOX3api.ConfigTeamItemPlayers();
					global::ProtoBuf.ProtoReader.NoteObject(obj66, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value127, obj66);
				}
				global::FOX3api.ConfigTeamItemPlayers configTeamItemPlayers = (global::FOX3api.ConfigTeamItemPlayers)obj;
				global::ProtoBuf.SubItemToken value128 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigTeamItemPlayers result = Read(configTeamItemPlayers, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value128, source);
				obj = result;
				continue;
			}
			// Field 164 maps to ConfigTeamMetaBase. It has its own case here like any other
			// subclass, so it is converted and read in the same way.
			case 164:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigTeamMetaBase))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value129 = obj;
					object obj67 = new global::FOX3api.ConfigTeamMetaBase();
					global::ProtoBuf.ProtoReader.NoteObject(obj67, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value129, obj67);
				}
				global::FOX3api.ConfigTeamMetaBase configTeamMetaBase = (global::FOX3api.ConfigTeamMetaBase)obj;
				global::ProtoBuf.SubItemToken value130 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigTeamMetaBase result = Read(configTeamMetaBase, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value130, source);
				obj = result;
				continue;
			}
			// Field 165 maps to ConfigTeamTactic. The result of its overload replaces obj.
			case 165:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigTeamTactic))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value131 = obj;
					object obj68 = new global::FOX3api.ConfigTeamTactic();
					global::ProtoBuf.ProtoReader.NoteObject(obj68, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value131, obj68);
				}
				global::FOX3api.ConfigTeamTactic configTeamTactic = (global::FOX3api.ConfigTeamTactic)obj;
				global::ProtoBuf.SubItemToken value132 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigTeamTactic result = Read(configTeamTactic, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value132, source);
				obj = result;
				continue;
			}
			// Field 166 maps to ConfigTournamentName and follows the shared pattern step for step.
			case 166:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigTournamentName))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value133 = obj;
					object obj69 = new global::FOX3api.ConfigTournamentName();
					global::ProtoBuf.ProtoReader.NoteObject(obj69, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value133, obj69);
				}
				global::FOX3api.ConfigTournamentName configTournamentName = (global::FOX3api.ConfigTournamentName)obj;
				global::ProtoBuf.SubItemToken value134 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigTournamentName result = Read(configTournamentName, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value134, source);
				obj = result;
				continue;
			}
			// Field 167 maps to ConfigTrainingSettings and reads its sub-message through the
			// ConfigTrainingSettings overload.
			case 167:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigTrainingSettings))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value135 = obj;
					object obj70 = new global::FOX3api.ConfigTrainingSettings();
					global::ProtoBuf.ProtoReader.NoteObject(obj70, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value135, obj70);
				}
				global::FOX3api.ConfigTrainingSettings configTrainingSettings = (global::FOX3api.ConfigTrainingSettings)obj;
				global::ProtoBuf.SubItemToken value136 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigTrainingSettings result = Read(configTrainingSettings, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value136, source);
				obj = result;
				continue;
			}
			// Field 168 maps to ConfigTutorialTrainingSteps. It is the highest handled number, so
			// any field above 168 falls through to the skip logic below.
			case 168:
			{
				if (obj != null && !(obj is global::FOX3api.ConfigTutorialTrainingSteps))
				{
					global::ProtoBuf.ProtoReader reader = source;
					object value137 = obj;
					object obj71 = new global::FOX3api.ConfigTutorialTrainingSteps();
					global::ProtoBuf.ProtoReader.NoteObject(obj71, source);
					obj = (global::FOX3api.ConfigBaseObject)global::ProtoBuf.ProtoReader.Merge(reader, value137, obj71);
				}
				global::FOX3api.ConfigTutorialTrainingSteps configTutorialTrainingSteps = (global::FOX3api.ConfigTutorialTrainingSteps)obj;
				global::ProtoBuf.SubItemToken value138 = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::FOX3api.ConfigTutorialTrainingSteps result = Read(configTutorialTrainingSteps, source);
				global::ProtoBuf.ProtoReader.EndSubItem(value138, source);
				obj = result;
				continue;
			}
			}
			// Reached only for field numbers that have no case, such as 2 to 99 or anything above
			// 168. The base instance is created here in the same way as for field 1, before the
			// field is skipped.
			if (obj == null)
			{
				object obj72 = new global::FOX3api.ConfigBaseObject();
				global::ProtoBuf.ProtoReader.NoteObject(obj72, source);
				obj = (global::FOX3api.ConfigBaseObject)obj72;
			}
			// SkipField consumes the unknown field's value according to its wire type, which keeps
			// the reader aligned on the next header. The data in such a field is discarded.
			source.SkipField();
		}
		// Covers an empty message, where the loop body never runs, so even a stream with no fields
		// gives the caller a fresh ConfigBaseObject with default values. It also covers a nested
		// overload that returned null.
		if (obj == null)
		{
			object obj73 = new global::FOX3api.ConfigBaseObject();
			global::ProtoBuf.ProtoReader.NoteObject(obj73, source);
			obj = (global::FOX3api.ConfigBaseObject)obj73;
		}
		// Never null at this point. The instance may be a subclass created by one of the cases, so
		// callers should go by its runtime type.
		return obj;
	}
}
