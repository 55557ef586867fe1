/*
 * Shard that, on start, runs base setup and then calls addImpuls(5,3,0.2f).
 */
using UnityEngine;

public class ClassEggOsk : ClassOskolok{
	void Start(){
		base.Start();
		addImpuls(5,3,0.2f);
	}
}
