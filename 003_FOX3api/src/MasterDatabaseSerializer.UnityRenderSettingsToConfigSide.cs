public sealed partial class MasterDatabaseSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Writes each UnityRenderSettings member as a protobuf field, numbered 20 to 220 in steps of
	/// ten, in ascending order. The five color members are always emitted as nested messages.
	/// Scalars are emitted only when they differ from their default: a zero float or int, a false
	/// bool or a null string leaves its field out. Read then keeps whatever the target instance
	/// already holds for an absent field.
	/// </summary>
	private static void Write(global::UnityRenderSettings instance, ProtoBuf.ProtoWriter writer)
	{
		// The type must match exactly, and instance must not be null because calling GetType on
		// null throws NullReferenceException. A derived type is sent to ThrowUnexpectedSubtype,
		// since this method writes only the fields listed here and would drop any extra members a
		// subclass adds.
		if (instance.GetType() != typeof(global::UnityRenderSettings))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::UnityRenderSettings), instance.GetType());
		}
		global::UnityColor AmbientEquatorColor = instance.AmbientEquatorColor;
		// The key for field 20 with the length-delimited wire type is (20 << 3) | 2 = 162, a
		// two-byte varint. The color body goes between StartSubItem and EndSubItem so the writer
		// can put the body's length in front of it.
		ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, writer);
		// Null is passed as the sub-item object for every color here, whereas the lightmap list
		// writer passes each item it writes.
		global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
		// The same token variable is reused for each later color, which is fine because each
		// EndSubItem closes its sub-item before the next StartSubItem opens another.
		global::MasterDatabaseSerializer.Write(AmbientEquatorColor, writer);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		global::UnityColor AmbientGroundColor = instance.AmbientGroundColor;
		ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.String, writer);
		token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
		global::MasterDatabaseSerializer.Write(AmbientGroundColor, writer);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		float AmbientIntensity = instance.AmbientIntensity;
		// Only a value equal to zero is skipped. Because -0.0f compares equal to 0.0f, it is
		// dropped too and reads back as the target's existing value. NaN is never equal to zero,
		// so NaN is always written.
		if (AmbientIntensity != 0.0f)
		{
			// For example, 0.5f goes out as the key (40 << 3) | 5 = 325, encoded as the bytes 0xC5
			// 0x02, followed by the four little-endian bytes of the float.
			ProtoBuf.ProtoWriter.WriteFieldHeader(40, global::ProtoBuf.WireType.Fixed32, writer);
			global::ProtoBuf.ProtoWriter.WriteSingle(AmbientIntensity, writer);
		}
		global::UnityColor AmbientLight = instance.AmbientLight;
		ProtoBuf.ProtoWriter.WriteFieldHeader(50, global::ProtoBuf.WireType.String, writer);
		token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
		global::MasterDatabaseSerializer.Write(AmbientLight, writer);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		int AmbientMode = instance.AmbientMode;
		// Int members use the varint wire type. Under the protobuf int32 encoding a negative value
		// is sign-extended and takes ten bytes, while small positive values such as 1 or 2 take
		// one.
		if (AmbientMode != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(60, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(AmbientMode, writer);
		}
		global::UnityColor AmbientSkyColor = instance.AmbientSkyColor;
		ProtoBuf.ProtoWriter.WriteFieldHeader(70, global::ProtoBuf.WireType.String, writer);
		token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
		global::MasterDatabaseSerializer.Write(AmbientSkyColor, writer);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		int DefaultReflectionMode = instance.DefaultReflectionMode;
		if (DefaultReflectionMode != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(80, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(DefaultReflectionMode, writer);
		}
		int DefaultReflectionResolution = instance.DefaultReflectionResolution;
		if (DefaultReflectionResolution != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(90, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(DefaultReflectionResolution, writer);
		}
		float FlareFadeSpeed = instance.FlareFadeSpeed;
		if (FlareFadeSpeed != 0.0f)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.Fixed32, writer);
			global::ProtoBuf.ProtoWriter.WriteSingle(FlareFadeSpeed, writer);
		}
		float FlareStrength = instance.FlareStrength;
		if (FlareStrength != 0.0f)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(110, global::ProtoBuf.WireType.Fixed32, writer);
			global::ProtoBuf.ProtoWriter.WriteSingle(FlareStrength, writer);
		}
		bool Fog = instance.Fog;
		// Fog is written only when true, so false and an absent field look the same on the wire.
		// On reading, a missing field 120 leaves Fog as the target already had it.
		if (Fog)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(120, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(Fog, writer);
		}
		// FogColor is written unconditionally, like the other colors, even when Fog is false.
		global::UnityColor FogColor = instance.FogColor;
		ProtoBuf.ProtoWriter.WriteFieldHeader(130, global::ProtoBuf.WireType.String, writer);
		token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
		global::MasterDatabaseSerializer.Write(FogColor, writer);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		float FogDensity = instance.FogDensity;
		if (FogDensity != 0.0f)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(140, global::ProtoBuf.WireType.Fixed32, writer);
			global::ProtoBuf.ProtoWriter.WriteSingle(FogDensity, writer);
		}
		float FogEndDistance = instance.FogEndDistance;
		if (FogEndDistance != 0.0f)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(150, global::ProtoBuf.WireType.Fixed32, writer);
			global::ProtoBuf.ProtoWriter.WriteSingle(FogEndDistance, writer);
		}
		int FogMode = instance.FogMode;
		if (FogMode != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(160, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(FogMode, writer);
		}
		float FogStartDistance = instance.FogStartDistance;
		if (FogStartDistance != 0.0f)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(170, global::ProtoBuf.WireType.Fixed32, writer);
			global::ProtoBuf.ProtoWriter.WriteSingle(FogStartDistance, writer);
		}
		float HaloStrength = instance.HaloStrength;
		if (HaloStrength != 0.0f)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(180, global::ProtoBuf.WireType.Fixed32, writer);
			global::ProtoBuf.ProtoWriter.WriteSingle(HaloStrength, writer);
		}
		int ReflectionBounces = instance.ReflectionBounces;
		if (ReflectionBounces != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(190, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(ReflectionBounces, writer);
		}
		float ReflectionIntensity = instance.ReflectionIntensity;
		if (ReflectionIntensity != 0.0f)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(200, global::ProtoBuf.WireType.Fixed32, writer);
			global::ProtoBuf.ProtoWriter.WriteSingle(ReflectionIntensity, writer);
		}
		string SkyboxPath = instance.SkyboxPath;
		// The path is omitted only when null. Read also ignores a null string result, so in both
		// directions null means keeping the prior SkyboxPath.
		if (SkyboxPath != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(210, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(SkyboxPath, writer);
		}
		float SkyboxExposure = instance.SkyboxExposure;
		if (SkyboxExposure != 0.0f)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(220, global::ProtoBuf.WireType.Fixed32, writer);
			global::ProtoBuf.ProtoWriter.WriteSingle(SkyboxExposure, writer);
		}
	}
	/// <summary>
	/// Builds or fills a UnityRenderSettings by reading field headers until ReadFieldHeader returns
	/// zero, which happens at the end of the current message or sub-item. instance may be null: it
	/// is then created on first need, so even a message with no fields returns a new object rather
	/// than null. Fields missing from the stream keep whatever the instance already holds, which is
	/// how values left out by Write come back.
	/// </summary>
	private static global::UnityRenderSettings Read(global::UnityRenderSettings instance, ProtoBuf.ProtoReader reader)
	{
		// Every known case ends in continue, so control falls below the switch only for a field
		// number that has no case.
		for (int field; ((field = reader.ReadFieldHeader()) > 0);)
		{
			switch (field)
			{
				case 20:
					{
						// Each case repeats this lazy creation because any field may be the first
						// one in the stream. NoteObject registers the new object with the reader
						// right after construction, before its members are filled.
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						// The current color is handed to the nested Read, and whatever that call
						// returns is stored back on the property. A second field 20 in the same
						// message therefore reads into the value the first one left.
						global::UnityColor existingColor = instance.AmbientEquatorColor;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// The nested Read runs inside the sub-item opened by StartSubItem, so its
						// own header loop stops at the end of the color's bytes and not at the end
						// of the outer message.
						global::UnityColor readColor = global::MasterDatabaseSerializer.Read(existingColor, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						global::UnityColor AmbientEquatorColor = readColor;
						instance.AmbientEquatorColor = AmbientEquatorColor;
						continue;
					}
				case 30:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						global::UnityColor existingColor = instance.AmbientGroundColor;
						global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						global::UnityColor readColor = global::MasterDatabaseSerializer.Read(existingColor, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
						global::UnityColor AmbientGroundColor = readColor;
						instance.AmbientGroundColor = AmbientGroundColor;
						continue;
					}
				case 40:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						// Reads the four fixed32 bytes that WriteSingle produced. As in every
						// scalar case here, a later occurrence of the same field number overwrites
						// an earlier one.
						float ambientIntensity = reader.ReadSingle();
						instance.AmbientIntensity = ambientIntensity;
						continue;
					}
				case 50:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						global::UnityColor existingColor = instance.AmbientLight;
						global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						global::UnityColor readColor = global::MasterDatabaseSerializer.Read(existingColor, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token3, reader);
						global::UnityColor AmbientLight = readColor;
						instance.AmbientLight = AmbientLight;
						continue;
					}
				case 60:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						// The varint is stored as is, with no range check on the number, so any
						// int32 sent for field 60 ends up in AmbientMode.
						int ambientMode = reader.ReadInt32();
						instance.AmbientMode = ambientMode;
						continue;
					}
				case 70:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						global::UnityColor existingColor = instance.AmbientSkyColor;
						global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						global::UnityColor readColor = global::MasterDatabaseSerializer.Read(existingColor, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token4, reader);
						global::UnityColor AmbientSkyColor = readColor;
						instance.AmbientSkyColor = AmbientSkyColor;
						continue;
					}
				case 80:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						int defaultReflectionMode = reader.ReadInt32();
						instance.DefaultReflectionMode = defaultReflectionMode;
						continue;
					}
				case 90:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						int defaultReflectionResolution = reader.ReadInt32();
						instance.DefaultReflectionResolution = defaultReflectionResolution;
						continue;
					}
				case 100:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						float flareFadeSpeed = reader.ReadSingle();
						instance.FlareFadeSpeed = flareFadeSpeed;
						continue;
					}
				case 110:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						float flareStrength = reader.ReadSingle();
						instance.FlareStrength = flareStrength;
						continue;
					}
				case 120:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						// Write emits field 120 only for true, but a stream carrying an explicit
						// false is accepted and sets Fog to false.
						bool fog = reader.ReadBoolean();
						instance.Fog = fog;
						continue;
					}
				case 130:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						// Same merge pattern as the other colors: the existing FogColor is passed
						// into the nested Read, and its result replaces the property.
						global::UnityColor existingColor = instance.FogColor;
						global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						global::UnityColor readColor = global::MasterDatabaseSerializer.Read(existingColor, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token5, reader);
						global::UnityColor FogColor = readColor;
						instance.FogColor = FogColor;
						continue;
					}
				case 140:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						float fogDensity = reader.ReadSingle();
						instance.FogDensity = fogDensity;
						continue;
					}
				case 150:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						float fogEndDistance = reader.ReadSingle();
						instance.FogEndDistance = fogEndDistance;
						continue;
					}
				case 160:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						int fogMode = reader.ReadInt32();
						instance.FogMode = fogMode;
						continue;
					}
				case 170:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						float fogStartDistance = reader.ReadSingle();
						instance.FogStartDistance = fogStartDistance;
						continue;
					}
				case 180:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						float haloStrength = reader.ReadSingle();
						instance.HaloStrength = haloStrength;
						continue;
					}
				case 190:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						int reflectionBounces = reader.ReadInt32();
						instance.ReflectionBounces = reflectionBounces;
						continue;
					}
				case 200:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						float reflectionIntensity = reader.ReadSingle();
						instance.ReflectionIntensity = reflectionIntensity;
						continue;
					}
				case 210:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						// A null result leaves SkyboxPath unchanged, so only a real string
						// overwrites it.
						string text = reader.ReadString();
						if (text != null)
						{
							instance.SkyboxPath = text;
						}
						continue;
					}
				case 220:
					{
						if (instance == null)
						{
							global::UnityRenderSettings created = new global::UnityRenderSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						float skyboxExposure = reader.ReadSingle();
						instance.SkyboxExposure = skyboxExposure;
						continue;
					}
			}
			// An unknown field still forces the instance into existence, so the result is never
			// null. SkipField then discards the payload according to its wire type, so the next
			// header read lines up with the stream.
			if (instance == null)
			{
				global::UnityRenderSettings created = new global::UnityRenderSettings();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				instance = created;
			}
			reader.SkipField();
		}
		// Reached with instance still null only when the loop never ran, for example an empty
		// message passed with a null target.
		if (instance == null)
		{
			global::UnityRenderSettings created = new global::UnityRenderSettings();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}
	/// <summary>
	/// Writes the list as repeated field 300, with one length-delimited entry per item in list
	/// order, then LightmapsMode as varint field 310 only when non-zero. A null list and an empty
	/// list both produce no field 300, so Read cannot tell them apart and leaves the target's list
	/// as it was.
	/// </summary>
	private static void Write(global::UnityLightmapSettings instance, ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(global::UnityLightmapSettings))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::UnityLightmapSettings), instance.GetType());
		}
		global::System.Collections.Generic.List<global::LightmapPathData> lightmapPathList = instance.LightmapPathList;
		if (lightmapPathList != null)
		{
			foreach (global::LightmapPathData current in lightmapPathList)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(300, global::ProtoBuf.WireType.String, writer);
				// Here the item itself is passed to StartSubItem, unlike the color sub-items in
				// the render settings writer, which pass null.
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
				global::MasterDatabaseSerializer.Write(current, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		int lightmapsMode = instance.LightmapsMode;
		if (lightmapsMode != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(310, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(lightmapsMode, writer);
		}
	}
	/// <summary>
	/// Uses the same header loop and lazy creation as the render settings reader, with a
	/// run-reading case for the repeated list field 300.
	/// </summary>
	private static global::UnityLightmapSettings Read(global::UnityLightmapSettings instance, ProtoBuf.ProtoReader reader)
	{
		for (int field; ((field = reader.ReadFieldHeader()) > 0);)
		{
			switch (field)
			{
				case 300:
					{
						if (instance == null)
						{
							global::UnityLightmapSettings created = new global::UnityLightmapSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						// If the instance already has a list, new items are appended to it in
						// place. Otherwise a new list is built and set on the instance only after
						// the whole run has been read.
						global::System.Collections.Generic.List<global::LightmapPathData> existingList = instance.LightmapPathList;
						global::System.Collections.Generic.List<global::LightmapPathData> lightmapPathList = existingList;
						if (existingList == null)
						{
							lightmapPathList = new global::System.Collections.Generic.List<global::LightmapPathData>();
						}
						// FieldNumber is the number of the header just read, 300.
						// TryReadFieldHeader consumes the next header only when it carries that
						// same number, so a run of consecutive entries is read within this one
						// case.
						int fieldNumber = reader.FieldNumber;
						do
						{
							global::System.Collections.Generic.List<global::LightmapPathData> targetList = lightmapPathList;
							global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							// Each entry is read with a null starting value, so every item is a
							// new object and never a merge into an item already in the list.
							global::LightmapPathData item = global::MasterDatabaseSerializer.Read((global::LightmapPathData)null, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							targetList.Add(item);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
						// This is a reference comparison. If items went into the instance's own
						// list, nothing needs assigning, so the local becomes null and the setter
						// is skipped. Example: for an instance with no list and the stream 300,
						// 300, 310, 300, the first run builds a two-item list and assigns it, then
						// the later 300 finds that list and appends a third item in place.
						lightmapPathList = ((lightmapPathList != existingList) ? lightmapPathList : null);
						if (lightmapPathList != null)
						{
							instance.LightmapPathList = lightmapPathList;
						}
						continue;
					}
				case 310:
					{
						if (instance == null)
						{
							global::UnityLightmapSettings created = new global::UnityLightmapSettings();
							global::ProtoBuf.ProtoReader.NoteObject(created, reader);
							instance = created;
						}
						int lightmapsMode = reader.ReadInt32();
						instance.LightmapsMode = lightmapsMode;
						continue;
					}
			}
			if (instance == null)
			{
				global::UnityLightmapSettings created = new global::UnityLightmapSettings();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				instance = created;
			}
			// Unknown field numbers are skipped after the instance is ensured, as in the render
			// settings reader.
			reader.SkipField();
		}
		if (instance == null)
		{
			global::UnityLightmapSettings created = new global::UnityLightmapSettings();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}
	/// <summary>
	/// Writes a dictionary entry in the usual protobuf map-entry shape: the key as field 1, then
	/// the value as a nested field 2. A null key is left out, while the value's header and sub-item
	/// are written unconditionally.
	/// </summary>
	private static void Write(global::System.Collections.Generic.KeyValuePair<global::System.String, global::ModelLightmapData> pair, ProtoBuf.ProtoWriter writer)
	{
		string key = pair.Key;
		if (key != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(key, writer);
		}
		global::ModelLightmapData value = pair.Value;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
		// Null is passed as the sub-item object, matching the color fields rather than the list
		// items.
		global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
		global::MasterDatabaseSerializer.Write(value, writer);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
	}
	/// <summary>
	/// Starts from the given pair's key and value, so a field missing from the entry keeps what was
	/// passed in. A new pair is built at the end because a KeyValuePair cannot be changed in place.
	/// </summary>
	private static global::System.Collections.Generic.KeyValuePair<global::System.String, global::ModelLightmapData> Read(global::System.Collections.Generic.KeyValuePair<global::System.String, global::ModelLightmapData> pair, ProtoBuf.ProtoReader reader)
	{
		global::System.String key = pair.Key;
		global::ModelLightmapData value = pair.Value;
		for (int field; ((field = reader.ReadFieldHeader()) > 0);)
		{
			switch (field)
			{
				// Unlike the settings readers, these cases end in break. Unknown numbers are
				// skipped by the default branch inside the switch, and no object is created on the
				// way.
				case 1:
					{
						string text = reader.ReadString();
						if (text != null)
						{
							key = text;
						}
						break;
					}
				case 2:
					{
						// The current value is offered to the nested Read, so a repeated field 2
						// reads into the earlier result. The returned value is taken whether or
						// not it is null.
						global::ModelLightmapData existingValue = value;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						global::ModelLightmapData readValue = global::MasterDatabaseSerializer.Read(existingValue, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						value = readValue;
						break;
					}
				default:
					reader.SkipField();
					break;
			}
		}
		return new global::System.Collections.Generic.KeyValuePair<global::System.String, global::ModelLightmapData>(key, value);
	}
	/// <summary>
	/// Same map-entry shape for a string-to-float entry. The value is written even when it is 0.0f,
	/// unlike the float members of UnityRenderSettings, so every entry carries field 2.
	/// </summary>
	private static void Write(global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Single> pair, ProtoBuf.ProtoWriter writer)
	{
		string key = pair.Key;
		if (key != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(key, writer);
		}
		float value = pair.Value;
		// Fixed32 gives each float value a constant four bytes after its key.
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
		global::ProtoBuf.ProtoWriter.WriteSingle(value, writer);
	}
	/// <summary>
	/// Absent fields keep the passed pair's key or value. For repeated fields the last occurrence
	/// wins, for example field 2 sent as 1.5 then 2.0 yields 2.0.
	/// </summary>
	private static global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Single> Read(global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Single> pair, ProtoBuf.ProtoReader reader)
	{
		global::System.String key = pair.Key;
		float value = pair.Value;
		for (int field; ((field = reader.ReadFieldHeader()) > 0);)
		{
			switch (field)
			{
				case 1:
					{
						string text = reader.ReadString();
						if (text != null)
						{
							key = text;
						}
						break;
					}
				case 2:
					value = reader.ReadSingle();
					break;
				default:
					reader.SkipField();
					break;
			}
		}
		return new global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Single>(key, value);
	}
	/// <summary>
	/// The int key is always written as varint field 1, even when it is zero. A null value ends the
	/// method after the key, so such an entry has no field 2 and reads back with whatever value the
	/// reader starts from.
	/// </summary>
	private static void Write(global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::BitmapGlyphData> pair, ProtoBuf.ProtoWriter writer)
	{
		int key = pair.Key;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32(key, writer);
		global::BitmapGlyphData value = pair.Value;
		if (value == null)
		{
			return;
		}
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
		// The glyph object itself is passed to StartSubItem, as with the lightmap list items.
		global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
		global::MasterDatabaseSerializer.Write(value, writer);
		global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
	}
	private static global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::BitmapGlyphData> Read(global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::BitmapGlyphData> pair, ProtoBuf.ProtoReader reader)
	{
		// Both parts start from the given pair, so an entry lacking field 2 returns the passed
		// value unchanged.
		int key = pair.Key;
		global::BitmapGlyphData value = pair.Value;
		for (int field; ((field = reader.ReadFieldHeader()) > 0);)
		{
			switch (field)
			{
				case 1:
					key = reader.ReadInt32();
					break;
				case 2:
					{
						global::BitmapGlyphData existingValue = value;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						global::BitmapGlyphData readValue = global::MasterDatabaseSerializer.Read(existingValue, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						global::BitmapGlyphData bitmapGlyphData = readValue;
						// A null result from the nested Read does not replace the current value,
						// unlike the ModelLightmapData entry reader, which takes the result as it
						// is.
						if (bitmapGlyphData != null)
						{
							value = bitmapGlyphData;
						}
						break;
					}
				default:
					reader.SkipField();
					break;
			}
		}
		return new global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::BitmapGlyphData>(key, value);
	}
	/// <summary>
	/// Writes the enum as varint field 1, mapping members one by one to the wire numbers None 0,
	/// New 1 and Updated 2. The number sent comes from this mapping rather than from the member's
	/// underlying value, so reordering the enum declaration does not change the wire form.
	/// </summary>
	private static void Write(global::VersionManagerItem.Status value, ProtoBuf.ProtoWriter writer)
	{
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		if (value == global::VersionManagerItem.Status.None)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
			return;
		}
		if (value == global::VersionManagerItem.Status.New)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
			return;
		}
		// Updated is the last accepted member; any other value reaches the throw.
		if (value != global::VersionManagerItem.Status.Updated)
		{
			global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
			return;
		}
		global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
	}
	/// <summary>
	/// Reads only the varint payload and no field header, so the reader must already be positioned
	/// on the value. The number goes back through the inverse of Write's mapping, for example 2
	/// becomes Updated.
	/// </summary>
	private static global::VersionManagerItem.Status Read(global::VersionManagerItem.Status value, ProtoBuf.ProtoReader reader)
	{
		global::VersionManagerItem.Status result = default(global::VersionManagerItem.Status);
		int number = reader.ReadInt32();
		if (number == 0)
		{
			result = global::VersionManagerItem.Status.None;
			return result;
		}
		if (number == 1)
		{
			result = global::VersionManagerItem.Status.New;
			return result;
		}
		if (number == 2)
		{
			result = global::VersionManagerItem.Status.Updated;
			return result;
		}
		// Any other number, such as 3 or -1, goes to ThrowEnumException together with the enum
		// type. If that call returns, the method gives back the default held in result.
		reader.ThrowEnumException(typeof(global::VersionManagerItem.Status), number);
		return result;
	}
	/// <summary>
	/// Maps ConfigBalance to the wire numbers None 0, G 1, F 2, M 3, D 4, FM 5 and MD 6. FM is
	/// written as 5, a number of its own, not something derived from F (2) and M (3).
	/// </summary>
	private static void Write(global::FOX3api.ConfigBalance value, ProtoBuf.ProtoWriter writer)
	{
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		if (value == global::FOX3api.ConfigBalance.None)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
			return;
		}
		if (value == global::FOX3api.ConfigBalance.G)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
			return;
		}
		if (value == global::FOX3api.ConfigBalance.F)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
			return;
		}
		if (value == global::FOX3api.ConfigBalance.M)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
			return;
		}
		if (value == global::FOX3api.ConfigBalance.D)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
			return;
		}
		if (value == global::FOX3api.ConfigBalance.FM)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
			return;
		}
		// MD is checked last. Any value that matched none of the earlier members and is not MD
		// reaches ThrowEnumException instead of being written.
		if (value != global::FOX3api.ConfigBalance.MD)
		{
			global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
			return;
		}
		global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
	}
	/// <summary>
	/// The inverse of the ConfigBalance mapping, for example 4 reads back as D and 6 as MD. Numbers
	/// above 6 or below 0 fall through to ThrowEnumException.
	/// </summary>
	private static global::FOX3api.ConfigBalance Read(global::FOX3api.ConfigBalance value, ProtoBuf.ProtoReader reader)
	{
		global::FOX3api.ConfigBalance result = default(global::FOX3api.ConfigBalance);
		int number = reader.ReadInt32();
		if (number == 0)
		{
			result = global::FOX3api.ConfigBalance.None;
			return result;
		}
		if (number == 1)
		{
			result = global::FOX3api.ConfigBalance.G;
			return result;
		}
		if (number == 2)
		{
			result = global::FOX3api.ConfigBalance.F;
			return result;
		}
		if (number == 3)
		{
			result = global::FOX3api.ConfigBalance.M;
			return result;
		}
		if (number == 4)
		{
			result = global::FOX3api.ConfigBalance.D;
			return result;
		}
		if (number == 5)
		{
			result = global::FOX3api.ConfigBalance.FM;
			return result;
		}
		if (number == 6)
		{
			result = global::FOX3api.ConfigBalance.MD;
			return result;
		}
		reader.ThrowEnumException(typeof(global::FOX3api.ConfigBalance), number);
		return result;
	}
	/// <summary>
	/// Wire numbers 0 to 4 follow branch order, with PASS as 0.
	/// </summary>
	private static void Write(global::FOX3api.ConfigPlayerPrimaryParameter value, ProtoBuf.ProtoWriter writer)
	{
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		if (value == global::FOX3api.ConfigPlayerPrimaryParameter.PASS)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
			return;
		}
		if (value == global::FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
			return;
		}
		if (value == global::FOX3api.ConfigPlayerPrimaryParameter.SHOOT)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
			return;
		}
		if (value == global::FOX3api.ConfigPlayerPrimaryParameter.DEFENSE)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
			return;
		}
		// PHYSICAL is tested last. Any value beyond the five listed members reaches
		// ThrowEnumException, so nothing is written for it.
		if (value != global::FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL)
		{
			global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
			return;
		}
		global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
	}
	/// <summary>
	/// The inverse of Write's mapping, for example 3 reads back as DEFENSE. Only 0 through 4 are
	/// accepted.
	/// </summary>
	private static global::FOX3api.ConfigPlayerPrimaryParameter Read(global::FOX3api.ConfigPlayerPrimaryParameter value, ProtoBuf.ProtoReader reader)
	{
		global::FOX3api.ConfigPlayerPrimaryParameter result = default(global::FOX3api.ConfigPlayerPrimaryParameter);
		int number = reader.ReadInt32();
		if (number == 0)
		{
			result = global::FOX3api.ConfigPlayerPrimaryParameter.PASS;
			return result;
		}
		if (number == 1)
		{
			result = global::FOX3api.ConfigPlayerPrimaryParameter.DRIBBLE;
			return result;
		}
		if (number == 2)
		{
			result = global::FOX3api.ConfigPlayerPrimaryParameter.SHOOT;
			return result;
		}
		if (number == 3)
		{
			result = global::FOX3api.ConfigPlayerPrimaryParameter.DEFENSE;
			return result;
		}
		if (number == 4)
		{
			result = global::FOX3api.ConfigPlayerPrimaryParameter.PHYSICAL;
			return result;
		}
		reader.ThrowEnumException(typeof(global::FOX3api.ConfigPlayerPrimaryParameter), number);
		return result;
	}
	/// <summary>
	/// Maps ConfigScreenEffectType to the wire numbers NONE 0, SNOW 1, SAKURA 2, MOMIZI 3, RAIN 4
	/// and CONFETTI 5, after writing the field 1 header.
	/// </summary>
	private static void Write(global::FOX3api.ConfigScreenEffectType value, ProtoBuf.ProtoWriter writer)
	{
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		if (value == global::FOX3api.ConfigScreenEffectType.NONE)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
			return;
		}
		if (value == global::FOX3api.ConfigScreenEffectType.SNOW)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
			return;
		}
		if (value == global::FOX3api.ConfigScreenEffectType.SAKURA)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
			return;
		}
		if (value == global::FOX3api.ConfigScreenEffectType.MOMIZI)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
			return;
		}
		if (value == global::FOX3api.ConfigScreenEffectType.RAIN)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
			return;
		}
		// CONFETTI is the last accepted member. Any other value goes to ThrowEnumException.
		if (value != global::FOX3api.ConfigScreenEffectType.CONFETTI)
		{
			global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
			return;
		}
		global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
	}
	/// <summary>
	/// The inverse mapping, for example 4 reads back as RAIN. Numbers outside 0 through 5 reach
	/// ThrowEnumException.
	/// </summary>
	private static global::FOX3api.ConfigScreenEffectType Read(global::FOX3api.ConfigScreenEffectType value, ProtoBuf.ProtoReader reader)
	{
		global::FOX3api.ConfigScreenEffectType result = default(global::FOX3api.ConfigScreenEffectType);
		int number = reader.ReadInt32();
		if (number == 0)
		{
			result = global::FOX3api.ConfigScreenEffectType.NONE;
			return result;
		}
		if (number == 1)
		{
			result = global::FOX3api.ConfigScreenEffectType.SNOW;
			return result;
		}
		if (number == 2)
		{
			result = global::FOX3api.ConfigScreenEffectType.SAKURA;
			return result;
		}
		if (number == 3)
		{
			result = global::FOX3api.ConfigScreenEffectType.MOMIZI;
			return result;
		}
		if (number == 4)
		{
			result = global::FOX3api.ConfigScreenEffectType.RAIN;
			return result;
		}
		if (number == 5)
		{
			result = global::FOX3api.ConfigScreenEffectType.CONFETTI;
			return result;
		}
		reader.ThrowEnumException(typeof(global::FOX3api.ConfigScreenEffectType), number);
		return result;
	}
	/// <summary>
	/// Maps ConfigSide to the wire numbers BOTH 0, DEFENSE 1 and OFFENSE 2, after writing the field
	/// 1 varint header.
	/// </summary>
	private static void Write(global::FOX3api.ConfigSide value, ProtoBuf.ProtoWriter writer)
	{
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		if (value == global::FOX3api.ConfigSide.BOTH)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
			return;
		}
		if (value == global::FOX3api.ConfigSide.DEFENSE)
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
			return;
		}
		// OFFENSE is the last accepted member, so a value matching none of the three members is
		// passed to ThrowEnumException.
		if (value != global::FOX3api.ConfigSide.OFFENSE)
		{
			global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
			return;
		}
		global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
	}
}
