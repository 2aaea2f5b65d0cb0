/*
 * Mutable IMPPWeight record holding up to four per-scale weight readings plus ID, device, status,
 * time and a reading count. Print fills it either by copying an existing IMPPWeight or through the
 * parameterless constructor and the property setters. Callers outside the assembly see it only as
 * IMPPWeight.
 */
using ScaleDefinition;
using System;

namespace CbScale.Printing
{
    internal class WeightData : IMPPWeight
    {
        private int pID;

        /// <summary>
        /// One of four fixed slots; Print maps reading indexes 0 to 3 onto Weight1 to Weight4 and
        /// leaves unused slots at their default.
        /// </summary>
        private MPPWeightInfo pWeight1;

        private MPPWeightInfo pWeight2;

        private MPPWeightInfo pWeight3;

        private MPPWeightInfo pWeight4;

        private string pDevice;

        private MPPWeightStatus pStatus;

        private DateTime pTime;

        /// <summary>
        /// Number of scales read, set by Print after storing weights; it is not the count of filled
        /// slots.
        /// </summary>
        private int pCounter;

        public int ID
        {
            get
            {
                return pID;
            }
            set
            {
                pID = value;
            }
        }
        
        public MPPWeightInfo Weight1
        {
            get
            {
                return pWeight1;
            }
            set
            {
                pWeight1 = value;
            }
        }
        
        public MPPWeightInfo Weight2
        {
            get
            {
                return pWeight2;
            }
            set
            {
                pWeight2 = value;
            }
        }
         
        public MPPWeightInfo Weight3
        {
            get
            {
                return pWeight3;
            }
            set
            {
                pWeight3 = value;
            }
        }
        
        public MPPWeightInfo Weight4
        {
            get
            {
                return pWeight4;
            }
            set
            {
                pWeight4 = value;
            }
        }
         
        public string Device
        {
            get
            {
                return pDevice;
            }
            set
            {
                pDevice = value;
            }
        }
         
        public MPPWeightStatus Status
        {
            get
            {
                return pStatus;
            }
            set
            {
                pStatus = value;
            }
        }
         
        public DateTime Time
        {
            get
            {
                return pTime;
            }
            set
            {
                pTime = value;
            }
        }
         
        public int Counter
        {
            get
            {
                return pCounter;
            }
            set
            {
                pCounter = value;
            }
        }
        /// <summary>
        /// A public field, so it is not part of IMPPWeight, and callers holding only the interface
        /// cannot read it.
        /// </summary>
        public bool Legal;

        /// <summary>
        /// Defaults for a live reading: Device is the instrument serial, Time is the local time at
        /// construction, Counter is 0, and the weight slots stay unset until Print assigns them.
        /// </summary>
        public WeightData()
        {
            ID = 0;
            Device = MPP.MPP.SerialNumber;
            Status = MPPWeightStatus.STABLE;
            Time = DateTime.Now;
            Legal = false;
        }

        /// <summary>
        /// Copies every interface value and marks the record Legal; a null source leaves all fields
        /// at their type defaults, with Device null and Time DateTime.MinValue.
        /// </summary>
        public WeightData(IMPPWeight Value)
        {
            if (Value != null)
            {
                ID = Value.ID;
                Device = Value.Device;
                Status = Value.Status;
                Time = Value.Time;
                Counter = Value.Counter;
                Legal = true;

                Weight1 = Value.Weight1;
                Weight2 = Value.Weight2;
                Weight3 = Value.Weight3;
                Weight4 = Value.Weight4;
            }
        }
    }
}
