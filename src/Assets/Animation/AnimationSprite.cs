using UnityEngine;
using System.Collections.Generic;
public class AnimationSprite : MonoBehaviour {
		public float time = 0.1f;
		public bool isPlay ;
		private float nextFire;
		private UISprite sprite;
		private int spriteIndex;
		/// <summary>
		/// The name of the sprite.
		/// </summary>
		private List<string> spriteName = new List<string>();
		// Use this for initialization
		void Start () {
				this.sprite = this.GetComponent<UISprite> ();
				foreach(string s in sprite.atlas.GetListOfSprites()){
						spriteName.Add(s);
				}
		}
		
		// Update is called once per frame
		void Update () {
				IsPlay (isPlay);
		}

		private void IsPlay(bool _isPlay){
			if(_isPlay){
					if(spriteIndex<spriteName.Count){
							if (Time.time>nextFire) {
									nextFire =  Time.time + time ;
									sprite.spriteName = spriteName[spriteIndex];
									spriteIndex++;
							}
					}else{
							spriteIndex=0;
					}
			}
		}
}
