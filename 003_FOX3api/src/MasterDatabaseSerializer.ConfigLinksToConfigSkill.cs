/*
 * Serializes several configuration container types with protobuf-net's ProtoWriter and
 * ProtoReader, as part of one TypeModel class. Each Write method checks that the object is exactly
 * the expected type, then writes each non-null member as length-delimited fields in field-number
 * order. The nested messages are bracketed by StartSubItem and EndSubItem. Each Read method loops
 * over field headers, creates its target on the first field it sees and registers it with
 * NoteObject. Matching fields go into list or object members, and unknown fields are skipped.
 * Element types go through shared base-type Read and Write overloads and are cast back to the
 * element type.
 */
using FOX3api;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class MasterDatabaseSerializer : TypeModel
{
	/// <summary>
	/// Reads a ConfigLinks message from b, merging into a when one is given. Only field 1 is
	/// understood, as repeated ConfigLink entries; any other field is skipped. The loop ends when
	/// ReadFieldHeader returns 0 at the end of the current message, and the result is never null.
	/// </summary>
	private static ConfigLinks Read(ConfigLinks a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				// The target is created before its first member is set. NoteObject registers the
				// new instance with the reader before its contents are read.
				if (a == null)
				{
					ConfigLinks configLinks = new ConfigLinks();
					ProtoReader.NoteObject(configLinks, b);
					a = configLinks;
				}
				// list2 keeps the reference held before reading, so the code can tell afterwards
				// whether list is still the object's own list or a new one.
				List<ConfigLink> list = a.configLink;
				List<ConfigLink> list2 = list;
				if (list == null)
				{
					list = new List<ConfigLink>();
				}
				// Repeated entries of one field usually arrive back to back. The do/while drains
				// the whole run, and TryReadFieldHeader only consumes the next header when it
				// matches this number. For example, headers 1,1,1,0 add three items in one pass,
				// and the outer loop then sees 0 and stops.
				int fieldNumber = b.FieldNumber;
				do
				{
					List<ConfigLink> list3 = list;
					SubItemToken token = ProtoReader.StartSubItem(b);
					// The null argument makes the ConfigBaseObject2 overload build a fresh object.
					// The cast throws InvalidCastException if that overload returns something that
					// is not a ConfigLink.
					ConfigLink item = (ConfigLink)Read((ConfigBaseObject2)null, b);
					ProtoReader.EndSubItem(token, b);
					list3.Add(item);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				// If the object already had a list, items were appended to it in place and no
				// reassignment is needed. If a new list was made, list2 becomes that list and is
				// stored. A second run of field 1 later in the stream therefore appends to the
				// same list.
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					a.configLink = list2;
				}
				continue;
			}
			// Unknown field numbers still force the target to exist, so a message made only of
			// unknown fields yields an empty ConfigLinks rather than null. SkipField then discards
			// that field's payload whatever its wire type.
			if (a == null)
			{
				ConfigLinks configLinks2 = new ConfigLinks();
				ProtoReader.NoteObject(configLinks2, b);
				a = configLinks2;
			}
			b.SkipField();
		}
		// Reached when the message had no fields at all, for example a zero-length sub-item. The
		// caller still gets a new, registered instance.
		if (a == null)
		{
			ConfigLinks configLinks3 = new ConfigLinks();
			ProtoReader.NoteObject(configLinks3, b);
			a = configLinks3;
		}
		return a;
	}

	/// <summary>
	/// Writes field 1 as the single default entry and field 2 as one header per list element. A
	/// derived runtime type is rejected through ThrowUnexpectedSubtype, because only this exact
	/// type's fields would be written.
	/// </summary>
	private static void Write(ConfigMatchExperiences a, ProtoWriter b)
	{
		if (a.GetType() != typeof(ConfigMatchExperiences))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigMatchExperiences), a.GetType());
		}
		ConfigDefaultMatchExperience configDefaultMatchExperience = a.configDefaultMatchExperience;
		if (configDefaultMatchExperience != null)
		{
			// WireType.String marks a length-delimited payload. StartSubItem and EndSubItem must
			// pair up around the nested Write, so the writer can set that payload's length.
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(configDefaultMatchExperience, b);
			Write(configDefaultMatchExperience, b);
			ProtoWriter.EndSubItem(token, b);
		}
		// A null list and an empty list both write nothing, so after a round trip the reader
		// leaves the member as it was, null for a new object.
		List<ConfigMatchExperience> configMatchExperience = a.configMatchExperience;
		if (configMatchExperience != null)
		{
			List<ConfigMatchExperience> list = configMatchExperience;
			foreach (ConfigMatchExperience item in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken token2 = ProtoWriter.StartSubItem(item, b);
				// The cast picks the ConfigBaseObject overload. Read mirrors this with the
				// ConfigBaseObject Read and casts the result back to ConfigMatchExperience.
				Write((ConfigBaseObject)item, b);
				ProtoWriter.EndSubItem(token2, b);
			}
		}
	}

	/// <summary>
	/// Reads ConfigMatchExperiences from b. Field 1 merges into the single default entry, field 2
	/// appends to the list, and other fields are skipped.
	/// </summary>
	private static ConfigMatchExperiences Read(ConfigMatchExperiences a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (a == null)
				{
					ConfigMatchExperiences configMatchExperiences = new ConfigMatchExperiences();
					ProtoReader.NoteObject(configMatchExperiences, b);
					a = configMatchExperiences;
				}
				ConfigDefaultMatchExperience configDefaultMatchExperience = a.configDefaultMatchExperience;
				SubItemToken token = ProtoReader.StartSubItem(b);
				// The current value is passed in, so the nested Read merges into it when it is
				// non-null. If field 1 appears twice, both payloads update the same object instead
				// of the second replacing the first.
				ConfigDefaultMatchExperience configDefaultMatchExperience2 = Read(configDefaultMatchExperience, b);
				ProtoReader.EndSubItem(token, b);
				ConfigDefaultMatchExperience configDefaultMatchExperience3 = configDefaultMatchExperience2;
				// The nested Read always returns an instance, so this check only guards against
				// null and the member is normally assigned.
				if (configDefaultMatchExperience3 != null)
				{
					a.configDefaultMatchExperience = configDefaultMatchExperience3;
				}
				continue;
			}
			case 2:
			{
				if (a == null)
				{
					ConfigMatchExperiences configMatchExperiences2 = new ConfigMatchExperiences();
					ProtoReader.NoteObject(configMatchExperiences2, b);
					a = configMatchExperiences2;
				}
				List<ConfigMatchExperience> list = a.configMatchExperience;
				List<ConfigMatchExperience> list2 = list;
				if (list == null)
				{
					list = new List<ConfigMatchExperience>();
				}
				// Same run-draining loop as in ConfigLinks. For headers 2,2,1,2, two items are
				// added, field 1 is handled, and then the third item is appended to the now-stored
				// list.
				int fieldNumber = b.FieldNumber;
				do
				{
					List<ConfigMatchExperience> list3 = list;
					SubItemToken token2 = ProtoReader.StartSubItem(b);
					ConfigMatchExperience item = (ConfigMatchExperience)Read((ConfigBaseObject)null, b);
					ProtoReader.EndSubItem(token2, b);
					list3.Add(item);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					a.configMatchExperience = list2;
				}
				continue;
			}
			}
			// Only field numbers other than 1 and 2 reach this point, because both cases end in
			// continue.
			if (a == null)
			{
				ConfigMatchExperiences configMatchExperiences3 = new ConfigMatchExperiences();
				ProtoReader.NoteObject(configMatchExperiences3, b);
				a = configMatchExperiences3;
			}
			b.SkipField();
		}
		if (a == null)
		{
			ConfigMatchExperiences configMatchExperiences4 = new ConfigMatchExperiences();
			ProtoReader.NoteObject(configMatchExperiences4, b);
			a = configMatchExperiences4;
		}
		return a;
	}

	/// <summary>
	/// Writes the condition list as field 1 and the detail list as field 2, each element as its own
	/// length-delimited sub-item. Read expects these same numbers.
	/// </summary>
	private static void Write(ConfigNavigators a, ProtoWriter b)
	{
		if (a.GetType() != typeof(ConfigNavigators))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigNavigators), a.GetType());
		}
		List<ConfigNaviCondition> configNaviCondition = a.configNaviCondition;
		if (configNaviCondition != null)
		{
			List<ConfigNaviCondition> list = configNaviCondition;
			foreach (ConfigNaviCondition item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(item, b);
				// Both element types are written through the ConfigBaseObject overload, and Read
				// restores them with matching casts.
				Write((ConfigBaseObject)item, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		List<ConfigNavigatorDetail> configNavigatorDetail = a.configNavigatorDetail;
		if (configNavigatorDetail != null)
		{
			List<ConfigNavigatorDetail> list2 = configNavigatorDetail;
			foreach (ConfigNavigatorDetail item2 in list2)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken token2 = ProtoWriter.StartSubItem(item2, b);
				Write((ConfigBaseObject)item2, b);
				ProtoWriter.EndSubItem(token2, b);
			}
		}
	}

	/// <summary>
	/// Reads ConfigNavigators from b. Field 1 fills configNaviCondition, field 2 fills
	/// configNavigatorDetail, and the result is never null.
	/// </summary>
	private static ConfigNavigators Read(ConfigNavigators a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (a == null)
				{
					ConfigNavigators configNavigators = new ConfigNavigators();
					ProtoReader.NoteObject(configNavigators, b);
					a = configNavigators;
				}
				List<ConfigNaviCondition> list = a.configNaviCondition;
				List<ConfigNaviCondition> list2 = list;
				if (list == null)
				{
					list = new List<ConfigNaviCondition>();
				}
				// fieldNumber is taken from the header just read, so the loop continues only while
				// the same field number repeats.
				int fieldNumber = b.FieldNumber;
				do
				{
					List<ConfigNaviCondition> list3 = list;
					SubItemToken token = ProtoReader.StartSubItem(b);
					ConfigNaviCondition item = (ConfigNaviCondition)Read((ConfigBaseObject)null, b);
					ProtoReader.EndSubItem(token, b);
					list3.Add(item);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				// A new list is stored only when the object had none; an existing list already
				// holds the appended items.
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					a.configNaviCondition = list2;
				}
				continue;
			}
			case 2:
			{
				if (a == null)
				{
					ConfigNavigators configNavigators2 = new ConfigNavigators();
					ProtoReader.NoteObject(configNavigators2, b);
					a = configNavigators2;
				}
				List<ConfigNavigatorDetail> list4 = a.configNavigatorDetail;
				List<ConfigNavigatorDetail> list5 = list4;
				if (list4 == null)
				{
					list4 = new List<ConfigNavigatorDetail>();
				}
				// The separate case variables keep the two lists apart, so interleaved runs of
				// fields 1 and 2 each append to their own member.
				int fieldNumber2 = b.FieldNumber;
				do
				{
					List<ConfigNavigatorDetail> list6 = list4;
					SubItemToken token2 = ProtoReader.StartSubItem(b);
					ConfigNavigatorDetail item2 = (ConfigNavigatorDetail)Read((ConfigBaseObject)null, b);
					ProtoReader.EndSubItem(token2, b);
					list6.Add(item2);
				}
				while (b.TryReadFieldHeader(fieldNumber2));
				list5 = ((list5 == list4) ? null : list4);
				if (list5 != null)
				{
					a.configNavigatorDetail = list5;
				}
				continue;
			}
			}
			// Skipped fields still create the target, so the reader registers exactly one instance
			// per message.
			if (a == null)
			{
				ConfigNavigators configNavigators3 = new ConfigNavigators();
				ProtoReader.NoteObject(configNavigators3, b);
				a = configNavigators3;
			}
			b.SkipField();
		}
		if (a == null)
		{
			ConfigNavigators configNavigators4 = new ConfigNavigators();
			ProtoReader.NoteObject(configNavigators4, b);
			a = configNavigators4;
		}
		return a;
	}

	/// <summary>
	/// Writes the four ConfigSound lists as fields 1 to 4 in order, each element through the
	/// ConfigBaseObject overload. Changing a number here requires the same change in the matching
	/// Read case.
	/// </summary>
	private static void Write(ConfigSound a, ProtoWriter b)
	{
		if (a.GetType() != typeof(ConfigSound))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigSound), a.GetType());
		}
		List<ConfigBGM> configBGM = a.configBGM;
		if (configBGM != null)
		{
			List<ConfigBGM> list = configBGM;
			foreach (ConfigBGM item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(item, b);
				Write((ConfigBaseObject)item, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		// Each list is checked for null on its own, so any subset of the four lists may be absent
		// from the output.
		List<ConfigEventToSE> configEventToSE = a.configEventToSE;
		if (configEventToSE != null)
		{
			List<ConfigEventToSE> list2 = configEventToSE;
			foreach (ConfigEventToSE item2 in list2)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken token2 = ProtoWriter.StartSubItem(item2, b);
				Write((ConfigBaseObject)item2, b);
				ProtoWriter.EndSubItem(token2, b);
			}
		}
		List<ConfigSE> configSE = a.configSE;
		if (configSE != null)
		{
			List<ConfigSE> list3 = configSE;
			foreach (ConfigSE item3 in list3)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, b);
				SubItemToken token3 = ProtoWriter.StartSubItem(item3, b);
				Write((ConfigBaseObject)item3, b);
				ProtoWriter.EndSubItem(token3, b);
			}
		}
		List<ConfigScreenToBGM> configScreenToBGM = a.configScreenToBGM;
		if (configScreenToBGM != null)
		{
			List<ConfigScreenToBGM> list4 = configScreenToBGM;
			foreach (ConfigScreenToBGM item4 in list4)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, b);
				SubItemToken token4 = ProtoWriter.StartSubItem(item4, b);
				Write((ConfigBaseObject)item4, b);
				ProtoWriter.EndSubItem(token4, b);
			}
		}
	}

	/// <summary>
	/// Reads ConfigSound from b, with cases 1 to 4 filling configBGM, configEventToSE, configSE and
	/// configScreenToBGM.
	/// </summary>
	private static ConfigSound Read(ConfigSound a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (a == null)
				{
					ConfigSound configSound = new ConfigSound();
					ProtoReader.NoteObject(configSound, b);
					a = configSound;
				}
				List<ConfigBGM> list = a.configBGM;
				List<ConfigBGM> list2 = list;
				if (list == null)
				{
					list = new List<ConfigBGM>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					List<ConfigBGM> list3 = list;
					SubItemToken token = ProtoReader.StartSubItem(b);
					// Each element is read with a null target, so entries are never merged with
					// existing list items; they are only appended.
					ConfigBGM item = (ConfigBGM)Read((ConfigBaseObject)null, b);
					ProtoReader.EndSubItem(token, b);
					list3.Add(item);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					a.configBGM = list2;
				}
				continue;
			}
			case 2:
			{
				if (a == null)
				{
					ConfigSound configSound2 = new ConfigSound();
					ProtoReader.NoteObject(configSound2, b);
					a = configSound2;
				}
				List<ConfigEventToSE> list4 = a.configEventToSE;
				List<ConfigEventToSE> list5 = list4;
				if (list4 == null)
				{
					list4 = new List<ConfigEventToSE>();
				}
				int fieldNumber2 = b.FieldNumber;
				do
				{
					List<ConfigEventToSE> list6 = list4;
					SubItemToken token2 = ProtoReader.StartSubItem(b);
					ConfigEventToSE item2 = (ConfigEventToSE)Read((ConfigBaseObject)null, b);
					ProtoReader.EndSubItem(token2, b);
					list6.Add(item2);
				}
				while (b.TryReadFieldHeader(fieldNumber2));
				// When configEventToSE was null, list5 starts null and differs from the new list4,
				// so the new list is stored. When it already existed, the two match and nothing is
				// reassigned.
				list5 = ((list5 == list4) ? null : list4);
				if (list5 != null)
				{
					a.configEventToSE = list5;
				}
				continue;
			}
			case 3:
			{
				if (a == null)
				{
					ConfigSound configSound3 = new ConfigSound();
					ProtoReader.NoteObject(configSound3, b);
					a = configSound3;
				}
				List<ConfigSE> list7 = a.configSE;
				List<ConfigSE> list8 = list7;
				if (list7 == null)
				{
					list7 = new List<ConfigSE>();
				}
				// Field 3 follows the same pattern, draining consecutive field-3 headers before
				// control returns to the outer loop.
				int fieldNumber3 = b.FieldNumber;
				do
				{
					List<ConfigSE> list9 = list7;
					SubItemToken token3 = ProtoReader.StartSubItem(b);
					ConfigSE item3 = (ConfigSE)Read((ConfigBaseObject)null, b);
					ProtoReader.EndSubItem(token3, b);
					list9.Add(item3);
				}
				while (b.TryReadFieldHeader(fieldNumber3));
				list8 = ((list8 == list7) ? null : list7);
				if (list8 != null)
				{
					a.configSE = list8;
				}
				continue;
			}
			case 4:
			{
				if (a == null)
				{
					ConfigSound configSound4 = new ConfigSound();
					ProtoReader.NoteObject(configSound4, b);
					a = configSound4;
				}
				List<ConfigScreenToBGM> list10 = a.configScreenToBGM;
				List<ConfigScreenToBGM> list11 = list10;
				if (list10 == null)
				{
					list10 = new List<ConfigScreenToBGM>();
				}
				// Field 4 is the last known number; any header above 4 falls through to SkipField
				// below.
				int fieldNumber4 = b.FieldNumber;
				do
				{
					List<ConfigScreenToBGM> list12 = list10;
					SubItemToken token4 = ProtoReader.StartSubItem(b);
					ConfigScreenToBGM item4 = (ConfigScreenToBGM)Read((ConfigBaseObject)null, b);
					ProtoReader.EndSubItem(token4, b);
					list12.Add(item4);
				}
				while (b.TryReadFieldHeader(fieldNumber4));
				list11 = ((list11 == list10) ? null : list10);
				if (list11 != null)
				{
					a.configScreenToBGM = list11;
				}
				continue;
			}
			}
			// This point is reached only for unknown numbers, because every known case ends in
			// continue.
			if (a == null)
			{
				ConfigSound configSound5 = new ConfigSound();
				ProtoReader.NoteObject(configSound5, b);
				a = configSound5;
			}
			b.SkipField();
		}
		if (a == null)
		{
			ConfigSound configSound6 = new ConfigSound();
			ProtoReader.NoteObject(configSound6, b);
			a = configSound6;
		}
		return a;
	}

	/// <summary>
	/// Writes the four ConfigScenarioFlow lists as fields 1 to 4. Three element types use the
	/// ConfigBaseObject overload, and field 2 uses the ConfigFieldSquares overload.
	/// </summary>
	private static void Write(ConfigScenarioFlow a, ProtoWriter b)
	{
		if (a.GetType() != typeof(ConfigScenarioFlow))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigScenarioFlow), a.GetType());
		}
		List<ConfigActionType> configActionType = a.configActionType;
		if (configActionType != null)
		{
			List<ConfigActionType> list = configActionType;
			foreach (ConfigActionType item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(item, b);
				Write((ConfigBaseObject)item, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		List<ConfigFieldSquares> configFieldSquares = a.configFieldSquares;
		if (configFieldSquares != null)
		{
			List<ConfigFieldSquares> list2 = configFieldSquares;
			foreach (ConfigFieldSquares item2 in list2)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken token2 = ProtoWriter.StartSubItem(item2, b);
				// No cast here, so overload resolution picks the ConfigFieldSquares Write. Read
				// mirrors this by calling the ConfigFieldSquares Read directly.
				Write(item2, b);
				ProtoWriter.EndSubItem(token2, b);
			}
		}
		List<ConfigInitialScene> configInitialScene = a.configInitialScene;
		if (configInitialScene != null)
		{
			List<ConfigInitialScene> list3 = configInitialScene;
			foreach (ConfigInitialScene item3 in list3)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, b);
				SubItemToken token3 = ProtoWriter.StartSubItem(item3, b);
				Write((ConfigBaseObject)item3, b);
				ProtoWriter.EndSubItem(token3, b);
			}
		}
		List<ConfigScene> configScene = a.configScene;
		if (configScene != null)
		{
			List<ConfigScene> list4 = configScene;
			foreach (ConfigScene item4 in list4)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, b);
				SubItemToken token4 = ProtoWriter.StartSubItem(item4, b);
				Write((ConfigBaseObject)item4, b);
				ProtoWriter.EndSubItem(token4, b);
			}
		}
	}

	/// <summary>
	/// Reads ConfigScenarioFlow from b, appending each run of fields 1 to 4 to its list member and
	/// skipping other fields.
	/// </summary>
	private static ConfigScenarioFlow Read(ConfigScenarioFlow a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (a == null)
				{
					ConfigScenarioFlow configScenarioFlow = new ConfigScenarioFlow();
					ProtoReader.NoteObject(configScenarioFlow, b);
					a = configScenarioFlow;
				}
				List<ConfigActionType> list = a.configActionType;
				List<ConfigActionType> list2 = list;
				if (list == null)
				{
					list = new List<ConfigActionType>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					List<ConfigActionType> list3 = list;
					SubItemToken token = ProtoReader.StartSubItem(b);
					ConfigActionType item = (ConfigActionType)Read((ConfigBaseObject)null, b);
					ProtoReader.EndSubItem(token, b);
					list3.Add(item);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					a.configActionType = list2;
				}
				continue;
			}
			case 2:
			{
				if (a == null)
				{
					ConfigScenarioFlow configScenarioFlow2 = new ConfigScenarioFlow();
					ProtoReader.NoteObject(configScenarioFlow2, b);
					a = configScenarioFlow2;
				}
				List<ConfigFieldSquares> list4 = a.configFieldSquares;
				List<ConfigFieldSquares> list5 = list4;
				if (list4 == null)
				{
					list4 = new List<ConfigFieldSquares>();
				}
				int fieldNumber2 = b.FieldNumber;
				do
				{
					List<ConfigFieldSquares> list6 = list4;
					SubItemToken token2 = ProtoReader.StartSubItem(b);
					// Calls the typed ConfigFieldSquares Read, so no cast is needed. Each entry
					// starts from null and is a new object.
					ConfigFieldSquares item2 = Read((ConfigFieldSquares)null, b);
					ProtoReader.EndSubItem(token2, b);
					list6.Add(item2);
				}
				while (b.TryReadFieldHeader(fieldNumber2));
				list5 = ((list5 == list4) ? null : list4);
				if (list5 != null)
				{
					a.configFieldSquares = list5;
				}
				continue;
			}
			case 3:
			{
				if (a == null)
				{
					ConfigScenarioFlow configScenarioFlow3 = new ConfigScenarioFlow();
					ProtoReader.NoteObject(configScenarioFlow3, b);
					a = configScenarioFlow3;
				}
				List<ConfigInitialScene> list7 = a.configInitialScene;
				List<ConfigInitialScene> list8 = list7;
				if (list7 == null)
				{
					list7 = new List<ConfigInitialScene>();
				}
				int fieldNumber3 = b.FieldNumber;
				do
				{
					List<ConfigInitialScene> list9 = list7;
					SubItemToken token3 = ProtoReader.StartSubItem(b);
					// Entries for field 3 go through the base-type Read, and the cast throws if
					// the result is not a ConfigInitialScene.
					ConfigInitialScene item3 = (ConfigInitialScene)Read((ConfigBaseObject)null, b);
					ProtoReader.EndSubItem(token3, b);
					list9.Add(item3);
				}
				while (b.TryReadFieldHeader(fieldNumber3));
				list8 = ((list8 == list7) ? null : list7);
				if (list8 != null)
				{
					a.configInitialScene = list8;
				}
				continue;
			}
			case 4:
			{
				if (a == null)
				{
					ConfigScenarioFlow configScenarioFlow4 = new ConfigScenarioFlow();
					ProtoReader.NoteObject(configScenarioFlow4, b);
					a = configScenarioFlow4;
				}
				List<ConfigScene> list10 = a.configScene;
				List<ConfigScene> list11 = list10;
				if (list10 == null)
				{
					list10 = new List<ConfigScene>();
				}
				int fieldNumber4 = b.FieldNumber;
				do
				{
					List<ConfigScene> list12 = list10;
					SubItemToken token4 = ProtoReader.StartSubItem(b);
					ConfigScene item4 = (ConfigScene)Read((ConfigBaseObject)null, b);
					ProtoReader.EndSubItem(token4, b);
					list12.Add(item4);
				}
				while (b.TryReadFieldHeader(fieldNumber4));
				// The same store-only-if-new rule keeps an existing configScene list in place
				// across several field-4 runs.
				list11 = ((list11 == list10) ? null : list10);
				if (list11 != null)
				{
					a.configScene = list11;
				}
				continue;
			}
			}
			if (a == null)
			{
				ConfigScenarioFlow configScenarioFlow5 = new ConfigScenarioFlow();
				ProtoReader.NoteObject(configScenarioFlow5, b);
				a = configScenarioFlow5;
			}
			b.SkipField();
		}
		// An empty ScenarioFlow message still produces an instance with all four lists left at
		// their initial values.
		if (a == null)
		{
			ConfigScenarioFlow configScenarioFlow6 = new ConfigScenarioFlow();
			ProtoReader.NoteObject(configScenarioFlow6, b);
			a = configScenarioFlow6;
		}
		return a;
	}

	/// <summary>
	/// Writes each ConfigShopItem as a field-1 sub-item, and writes nothing when the list is null
	/// or empty.
	/// </summary>
	private static void Write(ConfigShops a, ProtoWriter b)
	{
		if (a.GetType() != typeof(ConfigShops))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigShops), a.GetType());
		}
		List<ConfigShopItem> configShopItem = a.configShopItem;
		if (configShopItem != null)
		{
			List<ConfigShopItem> list = configShopItem;
			foreach (ConfigShopItem item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(item, b);
				Write((ConfigBaseObject)item, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
	}

	/// <summary>
	/// Reads ConfigShops from b: field 1 entries are appended to configShopItem, and everything
	/// else is skipped.
	/// </summary>
	private static ConfigShops Read(ConfigShops a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (a == null)
				{
					ConfigShops configShops = new ConfigShops();
					ProtoReader.NoteObject(configShops, b);
					a = configShops;
				}
				List<ConfigShopItem> list = a.configShopItem;
				List<ConfigShopItem> list2 = list;
				if (list == null)
				{
					list = new List<ConfigShopItem>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					List<ConfigShopItem> list3 = list;
					SubItemToken token = ProtoReader.StartSubItem(b);
					// Shop items come back through the ConfigBaseObject Read and are cast,
					// mirroring the base-type Write above.
					ConfigShopItem item = (ConfigShopItem)Read((ConfigBaseObject)null, b);
					ProtoReader.EndSubItem(token, b);
					list3.Add(item);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				// A list made here is stored; a pre-existing list already holds the new items.
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					a.configShopItem = list2;
				}
				continue;
			}
			if (a == null)
			{
				ConfigShops configShops2 = new ConfigShops();
				ProtoReader.NoteObject(configShops2, b);
				a = configShops2;
			}
			b.SkipField();
		}
		if (a == null)
		{
			ConfigShops configShops3 = new ConfigShops();
			ProtoReader.NoteObject(configShops3, b);
			a = configShops3;
		}
		return a;
	}

	/// <summary>
	/// Writes captain skills as field 1 and personal skills as field 2. Both go through the
	/// ConfigBaseObject2 overload, which ConfigLinks also uses for its entries, rather than the
	/// ConfigBaseObject one.
	/// </summary>
	private static void Write(ConfigSkill a, ProtoWriter b)
	{
		if (a.GetType() != typeof(ConfigSkill))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ConfigSkill), a.GetType());
		}
		List<ConfigCaptainSkill> configCaptainSkill = a.configCaptainSkill;
		if (configCaptainSkill != null)
		{
			List<ConfigCaptainSkill> list = configCaptainSkill;
			foreach (ConfigCaptainSkill item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(item, b);
				Write((ConfigBaseObject2)item, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		// A null personal-skill list is left out entirely, as with every list in this class.
		List<ConfigPersonalSkill> configPersonalSkill = a.configPersonalSkill;
		if (configPersonalSkill != null)
		{
			List<ConfigPersonalSkill> list2 = configPersonalSkill;
			foreach (ConfigPersonalSkill item2 in list2)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken token2 = ProtoWriter.StartSubItem(item2, b);
				Write((ConfigBaseObject2)item2, b);
				ProtoWriter.EndSubItem(token2, b);
			}
		}
	}
}
