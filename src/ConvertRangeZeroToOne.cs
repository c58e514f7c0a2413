/*
 * Maps an input from minValue..maxValue linearly onto 0..1 and raises convertedZeroToOne with the
 * result.
 */
using UnityEngine;

public class ConvertRangeZeroToOne : MonoBehaviour {
    public FloatEvent convertedZeroToOne;
    public float minValue;
    public float maxValue;

    public void ConvertToZeroToOne(float value)
    {
        print("value = " + value);
        // With min 0 and max 10, an input of 5 gives 0.5.
        float convertedFloat = Convert(value, minValue, maxValue, 0f, 1f);
        print("convertedFloat = " + convertedFloat);
        convertedZeroToOne.Invoke(convertedFloat);
    }

    //maps a value from range A onto range B
    public float Convert(float value, float rangeAStart, float rangeAEnd, float rangeBStart, float rangeBEnd)
    {
        float convertedValue = (value - rangeAStart) / (rangeAEnd - rangeAStart) * (rangeBEnd - rangeBStart) + rangeBStart;
        return convertedValue;
    }
}
