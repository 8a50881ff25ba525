/*
 * Outcome codes of an ID number check: ID_OK is zero, and each error kind has its own nonzero
 * value.
 */
namespace Norsalia.Utils {
	public enum IdCheckResult {
		ID_OK = 0,
		ADD_CODE_ERROR = 1,
		BIRTH_CODE_ERROR = 2,
		CHECK_CODE_ERROR = 3,
		LENGTH_ERROR = 4,
		UNKNOWN_ERROR = 5,
		SERIAL_ERROR = 6
	}
}
