/*
 * Defines two named output formats, CentsFormat and AllLetterFormat, with no behavior.
 */
namespace RallaTor.Utils
{
	public enum NtoLFormats {CentsFormat, AllLetterFormat};
}
