/*
 * Declares two tab identifiers, Welcome and RateSettings, inside the TalroDor namespace.
 */
using UnityEngine;

namespace TalroDor{
public enum VSTab{
Welcome,
RateSettings
}

}
