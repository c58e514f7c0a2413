/*
 * Prints three integer parameters, the last two optional; OptionalParameter(1) prints one = 1, two
 * = 2, three = 3.
 */
using UnityEngine;

public class OptionalParameterTest : MonoBehaviour {

	void Start () {
	}

	void myCallback(){
		print("myCallback");
	}

	void defaultCallback(){
		print("defaultCallback");
	}

	public void OptionalParameter(int one, int two = 2, int three = 3){
		print ("one = " + one);
		print ("two = " + two);
		print ("three = " + three);
	}


}
