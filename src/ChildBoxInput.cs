/*
 * Counts, per collider tag, how many solid colliders overlap this cell, and decides from those
 * counts whether something may be placed here. Check colours the sprite green or red to match that
 * decision. Meanwhile FixedUpdate pulses the sprite's alpha up and down between about 0.4 and 0.6
 * at 0.5 per second. Setting inWater changes the rule: the cell then needs water under it, and
 * fish stop being counted.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChildBoxInput : MonoBehaviour {

	private SpriteRenderer spriteRender;

	private Dictionary<string, int> includes = new Dictionary<string, int>();

	private bool isGreen = true;

	private bool alphaDown = true;

	private bool inWater = false;

	void Awake () {
		spriteRender = GetComponent<SpriteRenderer>();
	}

	void FixedUpdate () {
		if(alphaDown){
			spriteRender.color = new Color(spriteRender.color.r, spriteRender.color.g, spriteRender.color.b, spriteRender.color.a - 0.5f * Time.deltaTime);

			if(spriteRender.color.a <= 0.4f){
				alphaDown = false;
			}
		}else{
			spriteRender.color = new Color(spriteRender.color.r, spriteRender.color.g, spriteRender.color.b, spriteRender.color.a + 0.5f * Time.deltaTime);

			if(spriteRender.color.a >= 0.6f){
				alphaDown = true;
			}
		}
	}

	public void Check(){
		if(IfCanPut()){
			isGreen = true;
			spriteRender.color = new Color(0, 1f, 0, spriteRender.color.a);
		}else{
			isGreen = false;
			spriteRender.color = new Color(1f, 0f, 0, spriteRender.color.a);
		}
	}

	public bool IfCanPut(){
		// Out of water, any tag with a positive count blocks; an empty dictionary means the cell
		// is free.
		if(!inWater){
			foreach (KeyValuePair<string, int> pair in includes)
			{            
				if(pair.Value > 0){
					return false;
				}
			}
			return true;

		}else{

			// In water, any non-water tag with a positive count blocks, and at least one water
			// overlap is also required, so an empty cell returns false here.
			foreach (KeyValuePair<string, int> pair in includes)
			{            
				if(pair.Value > 0 &&  !Tags.Water.Equals(pair.Key)){
					return false;
				}
			}	

			foreach (KeyValuePair<string, int> pair in includes)
			{            
				if(pair.Value > 0 && Tags.Water.Equals(pair.Key)){
					return true;
				}
			}	
			
			return false;
		}
	}

	public void CleanInclude(){
		includes.Clear();
	}

	void OnTriggerEnter(Collider collider){
		// Trigger colliders, floors and dropped items never count; fish are skipped only while
		// inWater is set.
		if(collider.isTrigger){
			return;
		}

		if(inWater && Tags.Fish.Equals(collider.tag)){
			return;
		}
		if(Tags.DropThing.Equals(collider.tag) || Tags.Floor.Equals(collider.tag)){
			return;
		}
		if(includes.ContainsKey(collider.tag)){
			int count;
			includes.TryGetValue(collider.tag, out count);
			includes[collider.tag] = count + 1;
		}else{
			includes.Add(collider.tag, 1); 
		}
	}

	void OnTriggerExit(Collider collider){
		if(collider.isTrigger){
			return;
		}

		if(inWater && Tags.Fish.Equals(collider.tag)){
			return;
		}

		if(Tags.Floor.Equals(collider.tag) || Tags.DropThing.Equals(collider.tag)){
			return;
		}
		// An exit only lowers a tag already in the dictionary; an exit with no recorded tag is
		// ignored.
		if(includes.ContainsKey(collider.tag)){
			int count;
			includes.TryGetValue(collider.tag, out count);
			includes[collider.tag] = count - 1;
		}
	}

	public void SetInWater(bool wat){
		inWater = wat;
	}
}
