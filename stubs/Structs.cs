// Stands in for the host's native engine: the native structs the API holds pointers to. Each is
// allocated once per engine record (see Registry); the API only passes them back to the engine.

internal struct ItemStruct { }
