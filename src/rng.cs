using UnityEngine;

public class rng : MonoBehaviour {

	
	private int[] noiseValues;
	
	void  Start (){
		// initialize the pseudo-random sequence. Comment this line out for "real"
		// random numbers. Same seed = same random numbers every time. Different
		// seed = different random numbers.
		Random.seed = 42;
		// init the array
		noiseValues = new int[10];
		// print out 10 random values under the constraint 1 <= value < 21
		for (int i=0;i<10;i++) {
			// The integer Range excludes the upper bound, so values are 1 to 20.
			noiseValues[i] = Random.Range(1, 21);
			print (noiseValues[i]);
		}
	}
}
