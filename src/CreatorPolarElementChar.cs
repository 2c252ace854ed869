/// <summary>
/// A polar creator for the character whose create returns null.
/// </summary>
public class CreatorPolarElementChar : PolarCreator {

	public CreatorPolarElementChar (CartesianElement cartesianElement) : base (cartesianElement)
	{
	}
	
	protected override PolarElement create(){
		return null;
	}
}
