/*
 * Defines a class with no fields and a constructor that does nothing.
 */
namespace JAds {

public class AdsPlaceholder {
	public AdsPlaceholder () 
	{

	}
}
}
