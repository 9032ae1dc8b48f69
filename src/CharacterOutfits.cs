/*
 * Dresses a character model. Tops, bottoms and shoes each have a set of mesh objects and
 * materials, and an option number picks one mesh and one material through parallel index arrays.
 * The chosen mesh indices and material names go into static fields. So do the character number and
 * a static reference to the enabled outfit, so other code can read the current choice. Start
 * applies option 0 in each category.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterOutfits : MonoBehaviour 
{
	public Sprite[] Shirts;
	public Sprite[] Pants;
	public Sprite[] Shoes;

	public GameObject[] Alltops;
	public GameObject[] Allbottoms;
	public GameObject[] Allshoes;
	public List<Material> Alltopsmaterials;
	public List<Material> Allbottommaterials;
	public List<Material> Allshoesmaterials;

	/// <summary>
	/// Parallel arrays: entry i of TopsMeshindex and entry i of TopMaterialindex together describe
	/// top option i. The same pattern holds for bottoms and shoes.
	/// </summary>
	public int[]TopsMeshindex;
	public int[]BottomMeshindex;
	public int[]ShoeMeshindex;

	public int[]TopMaterialindex;
	public int[]BottomMaterialindex;
	public int[]ShoeMaterialindex;

	public int DefaultTopMeshIndex;
	public int DefaultBottomMeshIndex;
	public int DefaultShoesMeshIndex;

	public int DefaultTopMaterialIndex;
	public int DefaultBottomMaterialIndex;
	public int DefaultShoesMaterialIndex;

	public int CurrentCharacterNumber = 1;
	
	/// <summary>
	/// These fields are static, so every instance writes the same ones. The last call to
	/// CheckTopNow, CheckBottomsNow or CheckShoesNow decides what they hold.
	/// </summary>
	public static string SelectedTopMaterialname = string.Empty;
	public static string SelectedBottomMaterialname = string.Empty;
	public static string SelectedShoeMaterialname = string.Empty;

	public static int SelectedTopMeshIndex;
	public static int SelectedBottomMeshIndex;
	public static int SelectedShoeMeshIndex;
	public static int SelectedCharacterNumber;

	public static CharacterOutfits Currentcharacteroutfirref;

	public GameObject Pistogrp;
	public GameObject Assaultgrp;
	public GameObject Snipergrp;

	void OnEnable()
	{
		// The most recently enabled outfit becomes the shared reference and publishes its
		// character number.
		Currentcharacteroutfirref = this;
		SelectedCharacterNumber =CurrentCharacterNumber;
			   
	}
	
	void OnDisable()
	{
		// Clears the static reference only while it is still this outfit's.
		if (Currentcharacteroutfirref == this)
			Currentcharacteroutfirref = null;
			   
	}

		
	void Start()		   
	{

		CheckTopNow(0);
		CheckBottomsNow(0);
		CheckShoesNow(0);
			   
	}


	/// <summary>
	/// Example: indexvalue 2, with TopsMeshindex[2] = 1 and TopMaterialindex[2] = 4. Every top is
	/// hidden, then Alltops[1] is shown with Alltopsmaterials[4], and that material's name and mesh
	/// index 1 are recorded. An indexvalue past the end of either array throws.
	/// </summary>
	public void CheckTopNow(int indexvalue)
	{
		HideallTops();
		Alltops[TopsMeshindex[indexvalue]].SetActive(true);
		// Assigning Renderer.material gives this renderer its own material instance rather than
		// changing the shared asset.
		Alltops[TopsMeshindex[indexvalue]].GetComponent<Renderer>().material = Alltopsmaterials[TopMaterialindex[indexvalue]];
		SelectedTopMaterialname = Alltopsmaterials[TopMaterialindex[indexvalue]].name;
		SelectedTopMeshIndex = TopsMeshindex[indexvalue];
			   
	}



	/// <summary>
	/// Same steps as CheckTopNow, using the bottom arrays.
	/// </summary>
	public void CheckBottomsNow(int indexvalue)
	{
		HideallBottoms();
		Allbottoms[BottomMeshindex[indexvalue]].SetActive(true);
		Allbottoms[BottomMeshindex[indexvalue]].GetComponent<Renderer>().material = Allbottommaterials[BottomMaterialindex[indexvalue]];
		SelectedBottomMaterialname = Allbottommaterials[BottomMaterialindex[indexvalue]].name;
		SelectedBottomMeshIndex = BottomMeshindex[indexvalue];;
	}


	/// <summary>
	/// Same steps as CheckTopNow, using the shoe arrays. Here the mesh index is recorded before the
	/// material name.
	/// </summary>
	public void CheckShoesNow(int indexvalue)
	{
		HideallShoes();
		Allshoes[ShoeMeshindex[indexvalue]].SetActive(true);
		Allshoes[ShoeMeshindex[indexvalue]].GetComponent<Renderer>().material = Allshoesmaterials[ShoeMaterialindex[indexvalue]];
		SelectedShoeMeshIndex = ShoeMeshindex[indexvalue];
		SelectedShoeMaterialname = Allshoesmaterials[ShoeMaterialindex[indexvalue]].name;
	}



	void HideallTops()
	{
		for(int i =0 ;i<Alltops.Length;i++)
		{
			Alltops[i].SetActive(false);
				   
		}
	}


	void HideallBottoms()
	{
		for(int i =0 ;i<Allbottoms.Length;i++)
		{
			Allbottoms[i].SetActive(false);
				   
		}
	}

	void	HideallShoes()
	{
		for(int i =0 ;i<Allshoes.Length;i++)
		{
			Allshoes[i].SetActive(false);
				   
		}
	}

	/// <summary>
	/// Fills the mesh-index arrays from sprite names. The third character of each name is read as a
	/// digit and reduced by one, so a name whose third character is 3 maps to mesh 2. The index
	/// arrays must already be at least as long as the sprite arrays.
	/// </summary>
	void CheckMeshIndexes()
	{
		for(int i=0;i<Shirts.Length;i++)
		{
			char[]chars = Shirts[i].name.ToCharArray ();
			TopsMeshindex[i] = int.Parse(chars[2].ToString())-1;
				   		
		}
			   
		for(int i=0;i<Pants.Length;i++)
		{
			char[]chars = Pants[i].name.ToCharArray ();
			BottomMeshindex[i] = int.Parse(chars[2].ToString())-1;
				   		
		}

		for(int i=0;i<Shoes.Length;i++)
		{
			char[]chars = Shoes[i].name.ToCharArray ();
			ShoeMeshindex[i] = int.Parse(chars[2].ToString())-1;
				   		
		}
		// A material matches a sprite when its name equals the prefix followed by the sprite's
		// name. With several matches the last material index wins, and a sprite with no match
		// keeps its old entry.
		for(int i =0;i<Alltopsmaterials.Count;i ++)
		{
			for(int j=0;j<Shirts.Length;j++)
			{
				if(Alltopsmaterials[i].name == "Male_Top_"+Shirts[j].name)
				{
					TopMaterialindex[j] = i;
				}
			}
		}
			   
			   
		for(int i =0;i<Allbottommaterials.Count;i ++)
		{
			for(int j=0;j<Pants.Length;j++)
			{
				if(Allbottommaterials[i].name == "Male_Bottom_"+Pants[j].name)
				{
					BottomMaterialindex[j] = i;;
				}
			}
		}
			   
		for(int i =0;i<Allshoesmaterials.Count;i ++)
		{
			for(int j=0;j<Shoes.Length;j++)
			{
				if(Allshoesmaterials[i].name == "Male_shoe_"+Shoes[j].name)
				{
					ShoeMaterialindex[j] = i;;
					Debug.Log ("Exists in this..");
				}
			}
		}
	}
}
