/// <summary>
/// Two kinds of key, Normal and Gold, with default values 0 and 1.
/// </summary>
public enum KeyType {

	Normal,
	Gold
}
