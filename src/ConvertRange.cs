/*
 * Rescales a float linearly between the Inspector range minValue..maxValue and 0..1, in either
 * direction, and passes the result on through a FloatEvent.
 */
using UnityEngine;

public class ConvertRange : MonoBehaviour {
    public FloatEvent convertedZeroToOne;
    public FloatEvent convertedToMyRange;
    public float minValue;
    public float maxValue;

    public void ConvertToZeroToOne(float value)
    {
        print("value = " + value);
        // With min 0 and max 10, a value of 5 gives (5-0)/(10-0)*(1-0)+0 = 0.5.
        float convertedFloat = Convert(value, minValue, maxValue, 0f, 1f);
        print("convertedFloat = " + convertedFloat);
        convertedZeroToOne.Invoke(convertedFloat);
    }

    public void ConvertToMyRange(float value)
    {
        print("value = " + value);
        // With min 2 and max 6, 0.25 gives 0.25*4+2 = 3.
        float convertedFloat = Convert(value, 0f, 1f, minValue, maxValue);
        print("convertedFloat = " + convertedFloat);
        print("minValue = " + minValue);
        print("maxValue = " + maxValue);
        convertedToMyRange.Invoke(convertedFloat);
    }

    //maps a value from range A onto range B
    public float Convert(float value, float rangeAStart, float rangeAEnd, float rangeBStart, float rangeBEnd)
    {
        // Inputs outside range A are extrapolated, not clamped.
        float convertedValue = (value - rangeAStart) / (rangeAEnd - rangeAStart) * (rangeBEnd - rangeBStart) + rangeBStart;
        return convertedValue;
    }
}
