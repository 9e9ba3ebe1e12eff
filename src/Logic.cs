/*
 * On start, shows the first skybox and its name and hides and locks the cursor. After that, Fire1
 * or Jump cycles to the next skybox, and escape releases the cursor.
 */
using System;
using UnityEngine;

[Serializable]
public class Logic : MonoBehaviour
{
	public UnityEngine.Material[] skies;

	public int currentMaterial = 0;

	public UnityEngine.GUIText skyNameGuiText;

	public virtual void Start()
	{
		currentMaterial = 0;
		RenderSettings.skybox = skies[ currentMaterial ];
		skyNameGuiText.text = skies[ currentMaterial ].name;
		Screen.showCursor = false;
		Screen.lockCursor = true;
	}

	public virtual void Update()
	{
		if( Input.GetButtonDown( "Fire1" ) )
		{
			ToggleMaterial();
		}
		if( Input.GetButtonDown( "Jump" ) )
		{
			ToggleMaterial();
		}
		if( Input.GetKeyDown( "escape" ) )
		{
			Screen.lockCursor = false;
			Screen.showCursor = true;
		}
	}

	public virtual void ToggleMaterial()
	{
		currentMaterial = checked( currentMaterial + 1 );
		// Wraps back to the first sky: with three skies the index runs 0, 1, 2, 0.
		if( currentMaterial == skies.Length )
		{
			currentMaterial = 0;
		}
		RenderSettings.skybox = skies[ currentMaterial ];
		skyNameGuiText.text = skies[ currentMaterial ].name;
	}
}
