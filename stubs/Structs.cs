// Stands in for the host's native engine: the native structs the API holds pointers to. Each is
// allocated once per engine record (see Registry); the API only passes them back to the engine.

internal struct ItemStruct { }
internal struct ItemDirectories { }
internal struct ItemFolder { }
internal struct WorkspaceInfo { }
internal struct WorkspaceProject { }
internal struct JobInfo { }
internal struct JobInfoStatus { }
internal struct UniDataDef { }

// Held by item-level wrappers that only an item would create; the stand-in makes none.
internal struct CollarDef { }
internal struct StoredPart { }
internal struct AddressBookInfo { }
internal struct ExtFileLink { }
internal struct CADEndInfo3D { }

internal struct DatabaseInfo { }
internal struct MaterialDef { }
internal struct GaugeDef { }
public struct DbEntry { }
internal struct SeamDef { }
internal struct SplitterDef { }
internal struct StiffenerDef { }
internal struct AirturnDef { }
internal struct FacingDef { }
public struct LabourRateInfo { }
internal struct CacheItem { }
