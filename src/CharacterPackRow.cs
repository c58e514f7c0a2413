/*
 * Declares the Series enum of franchises, with All and None after them as non-series values, and
 * the Pack enum of pack kinds, also ending in None.
 */
using UnityEngine;


public enum Series
{
	AdventureTime,
	ATeam,
	BackToTheFuture,
	Beetlejuice,
	Chima,
	DCComics,
	DoctorWho,
	ET,
	FantasticBeasts,
	Ghostbusters,
	GhostBusters2016,
	Goonies,
	Gremlins,
	HarryPotter,
	JurassicWorld,
	KnightRider,
	LegoBatmanMovie,
	LegoCity,
	LegoMovie,
	LordOfTheRings,
	MidwayArcade,
	MissionImpossible,
	Ninjago,
	Portal,
	PowerPuffGirls,
	ScoobyDoo,
	SonicTheHedgehog,
	TeenTitansGo,
	TheSimpsons,
	WizardOfOz,
    All,
    None
}

public enum Pack
{
    Starter,
    Fun,
    Team,
    Level,
    Story,
    None
}
