/*
 * Pairs two flags, whether a property is affected and its original boolean value; the
 * parameterless constructor sets both false.
 */
namespace PrideFen.Core.Models
{
	public class AffectedProperty
	{
		public AffectedProperty()
		{
			isAffected = false;
			fieldOriginalValue = false;
		}

		public AffectedProperty(bool pIsAffected, bool pFieldOriginalValue)
		{
			this.isAffected = pIsAffected;
			this.fieldOriginalValue = pFieldOriginalValue;

		}

		public bool isAffected { get; set; }

		public bool fieldOriginalValue { get; set;}
	}
}
