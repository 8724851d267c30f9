/*
 * Picks the hair material for one cat from the currShoes value in that cat's saved data.
 */
using UnityEngine;

public class HairTextureHandler : MonoBehaviour {

	public Material material1;
	public Material material2;
	public Material material3;
	public Material material4;
	public Material material5;

	public void setHairTexture(int indexOfPlayer)
	{

		MeshRenderer hairMeshRenderer = GetComponent<MeshRenderer>();
		// The mapping is -1 to material1, 0 to material2, 1 to material3, 2 to material4 and 3 to
		// material5. For example, currShoes 1 gives material3, and any other value leaves the
		// current material in place.
		if (UserPrefs.catData [indexOfPlayer].currShoes == -1) 
		{
			hairMeshRenderer.material = material1;
		}
		else if(UserPrefs.catData [indexOfPlayer].currShoes == 0)
		{
			hairMeshRenderer.material = material2;
		}
		else if(UserPrefs.catData [indexOfPlayer].currShoes == 1)
		{
			hairMeshRenderer.material= material3;
		}
		else if(UserPrefs.catData [indexOfPlayer].currShoes == 2)
		{
			hairMeshRenderer.material = material4;
		}
		else if(UserPrefs.catData [indexOfPlayer].currShoes == 3)
		{
			hairMeshRenderer.material = material5;
		}
	}
	
}
