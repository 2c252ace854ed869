/// <summary>
/// Polar creator empty.
/// This is a 'fake' implementation of PolarCreator.
/// Why? Every object needs (initially) a PolarElement.
/// </summary>
public class PolarCreatorEmpty : PolarCreator {
	
	/// <summary>
	/// Used where an element has no polar counterpart; addPolarElement then returns null.
	/// </summary>
	public PolarCreatorEmpty(CartesianElement cartesianElement) : base(cartesianElement)
	{
		
	}
	
	protected override PolarElement create(){
		return null;
	}
}
