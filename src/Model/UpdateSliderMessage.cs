/*
 * Carries one double, a slider's new value, which the constructor sets.
 */
using System;

namespace Intel.Zenvovia.MediaShare.Client.Model
{
    public class UpdateSliderMessage
    {

        public Double NewValue { get; set; }

        public UpdateSliderMessage(Double newValue)
        {
            this.NewValue = newValue;
        }
    }
}
