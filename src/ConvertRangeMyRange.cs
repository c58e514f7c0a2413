/*
 * Maps a 0..1 input linearly onto minValue..maxValue and raises convertedToMyRange with the
 * result.
 */
using UnityEngine;

public class ConvertRangeMyRange : MonoBehaviour {
    public FloatEvent convertedToMyRange;
    public float minValue;
    public float maxValue;

    public void ConvertToMyRange(float value)
    {
        print("value = " + value);
        // With min 2 and max 6, an input of 0.25 gives 0.25*(6-2)+2 = 3.
        float convertedFloat = Convert(value, 0f, 1f, minValue, maxValue);
        print("convertedFloat = " + convertedFloat);
        print("minValue = " + minValue);
        print("maxValue = " + maxValue);
        convertedToMyRange.Invoke(convertedFloat);
    }

    //maps a value from range A onto range B
    public float Convert(float value, float rangeAStart, float rangeAEnd, float rangeBStart, float rangeBEnd)
    {
        float convertedValue = (value - rangeAStart) / (rangeAEnd - rangeAStart) * (rangeBEnd - rangeBStart) + rangeBStart;
        return convertedValue;
    }
}
