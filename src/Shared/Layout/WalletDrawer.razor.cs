/*
 * Renders a side drawer, shown only to authorized users, that holds a wallet picker and two tabbed
 * lists, tokens and collectibles, mostly built from constant HTML. OnInitializedAsync subscribes
 * to property changes on the shared app state so that any change redraws the drawer.
 * BuildRenderTree wraps the content in AuthorizeView, and BuildAuthorizedContent builds the
 * toolbar and selector frame by frame before inserting the tab markup in one piece. After each
 * render, OnAfterRenderAsync calls a fixed list of global JavaScript initialisers so page scripts
 * can attach behaviour to the fresh elements. Dispose removes the subscription, and warning 1591
 * is switched off here and restored at the end.
 */
#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Threading.Tasks;
using GarroLio.Lunar.Blazor.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Shared.Layout
{

    /// <summary>
    /// Implements IDisposable so that Blazor calls Dispose when the component leaves the tree,
    /// which is the only place the app-state subscription is removed.
    /// </summary>
    public class WalletDrawer : ComponentBase, IDisposable
    {

        #region Markup

        /// <summary>
        /// Raw HTML for the drawer header: a title and a back-arrow button whose data-kt-toggle
        /// attributes point at the body element with the name aside-secondary-collapse.
        /// BuildAuthorizedContent adds it as a single markup frame, so Blazor does not diff inside
        /// it.
        /// </summary>
        private const string TitleMarkup = @"<div class=""d-flex flex-stack mb-3"">
    <div class=""fs-2 fw-bold text-dark"">Lunar OmniWallet</div>
    <div class=""d-flex align-items-center gap-1"">
        <button class=""btn btn-icon btn-flex btn-sm btn-color-muted btn-active-color-dark justify-content-end"" data-kt-toggle=""true"" data-kt-toggle-target=""body"" data-kt-toggle-name=""aside-secondary-collapse"">
            <i class=""fa-solid fa-arrow-left fs-3""></i>
        </button>
    </div>
</div>";

        /// <summary>
        /// Fixed notice text shown under the title. It is static markup with no bindings, so it
        /// never changes between renders.
        /// </summary>
        private const string NoticeMarkup = @"<div class=""d-flex flex-stack mb-3"">
    <div class=""fs-6 fw-semibold text-muted"">
        While the Trading and Onramp sections are real, The OmniWallet Drawer is an interactive mockup to give you an early idea of what we're
        working towards.
    </div>
</div>";

        /// <summary>
        /// The icon cell at the left of the wallet input group. BuildAuthorizedContent places it
        /// before the div that wraps the select element so the group lays out as icon, then picker.
        /// </summary>
        private const string WalletIconMarkup = @"<span class=""input-group-text py-0""><i class=""fa-duotone fa-wallet fs-1 lh-0""></i></span>";

        /// <summary>
        /// Tab strip for the secondary content. Each link's href must equal the id of a tab-pane in
        /// TokensTabMarkup or NftsTabMarkup for the Bootstrap tab toggle to find its pane, for
        /// example #kt_aside_secondary_tabs_tokens matches id="kt_aside_secondary_tabs_tokens". The
        /// id kt_aside_secondary_tabs is also listed in the panes' data-kt-scroll-dependencies, so
        /// renaming it affects the scroll-height setup.
        /// </summary>
        private const string TabsMarkup = @"<ul class=""nav mb-5"" id=""kt_aside_secondary_tabs"">
    <li class=""nav-item d-flex align-items-center"">
        <a href=""#kt_aside_secondary_tabs_tokens"" data-bs-toggle=""tab"" class=""nav-link active btn btn-flex btn-trim-start btn-color-muted btn-active-color-dark fw-bolder fs-3"">
            <i class=""fa-solid fa-coins fs-3 me-3""></i>Tokens
        </a>
    </li>
    <li class=""nav-item"">
        <a href=""#kt_aside_secondary_tabs_nfts"" data-bs-toggle=""tab"" class=""nav-link btn btn-flex btn-color-muted btn-active-color-dark fw-bolder fs-3"">
            <i class=""fa-solid fa-folder-image fs-3 me-3""></i>Collectibles
        </a>
    </li>
    <li class=""nav-item ms-auto"">
        <a href=""#"" class=""nav-link btn btn-icon btn-flex btn-trim-end btn-color-muted btn-active-color-dark"">
            <i class=""fa-solid fa-square-sliders fs-3""></i>
        </a>
    </li>
</ul>";

        /// <summary>
        /// Tokens pane, the one marked active show, so it is visible before any tab is clicked. It
        /// holds seven cards, each with a header whose data-bs-target names a collapse div inside
        /// the same card. For example, #kt_aside_secondary_token_2 opens the div with id
        /// kt_aside_secondary_token_2, so a new card needs a new unique suffix on both. The scroll
        /// attributes name the toolbar and tab ids set elsewhere in this class.
        /// </summary>
        private const string TokensTabMarkup = @"<div class=""tab-pane fade active show"" id=""kt_aside_secondary_tabs_tokens"">
<div id=""kt_aside_secondary_tokens"" class=""hover-scroll-overlay-y pe-lg-6 me-lg-n6"" data-kt-scroll=""true"" data-kt-scroll-height=""auto"" data-kt-scroll-dependencies=""#kt_aside_secondary_toolbar, #kt_aside_secondary_tabs"" data-kt-scroll-wrappers=""#kt_aside_secondary_tokens"" data-kt-scroll-offset=""30px"">

    <div class=""card p-5 mb-5"">
        <div class=""d-flex flex-stack flex-row cursor-pointer"" data-bs-toggle=""collapse"" data-bs-target=""#kt_aside_secondary_token_0"">
            <div class=""d-flex align-items-center me-2"">
                <img src=""assets/media/coins/lunar.svg"" class=""rounded-circle h-45px me-3"" alt=""token"">
                <div class=""d-flex flex-column"">
                    <div class=""text-dark fw-bolder fs-3"">Lunar</div>
                    <div class=""d-flex align-items-center"">
                        <div class=""text-muted fw-normal fs-6 me-1"">$0.062</div>
                        <div class=""d-inline-flex align-items-center text-success fw-bolder fs-6""><i class=""fa-solid fa-arrow-up fs-7 me-1""></i>18.4%</div>
                    </div>
                </div>
            </div>
            <div class=""d-flex flex-column align-items-end justify-content-center"">
                <div class=""text-dark fw-bolder fs-3"">$264,932.81</div>
                <div class=""text-muted fw-normal fs-6"">89.878 LNR</div>
            </div>
        </div>
        <div class=""collapse"" id=""kt_aside_secondary_token_0""></div>
    </div>

    <div class=""card p-5 mb-5"">
        <div class=""d-flex flex-stack flex-row cursor-pointer"" data-bs-toggle=""collapse"" data-bs-target=""#kt_aside_secondary_token_1"">
            <div class=""d-flex align-items-center me-2"">
                <img src=""assets/media/coins/binance.svg"" class=""rounded-circle h-45px me-3"" alt=""token"">
                <div class=""d-flex flex-column"">
                    <div class=""text-dark fw-bolder fs-3"">BNB Chain</div>
                    <div class=""d-flex align-items-center"">
                        <div class=""text-muted fw-normal fs-6 me-1"">$964</div>
                        <div class=""d-inline-flex align-items-center text-success fw-bolder fs-6""><i class=""fa-solid fa-arrow-up fs-7 me-1""></i>18.4%</div>
                    </div>
                </div>
            </div>
            <div class=""d-flex flex-column align-items-end justify-content-center"">
                <div class=""text-dark fw-bolder fs-3"">$186,418.72</div>
                <div class=""text-muted fw-normal fs-6"">193.16 BNB</div>
            </div>
        </div>
        <div class=""collapse"" id=""kt_aside_secondary_token_1""></div>
    </div>

    <div class=""card p-5 mb-5"">
        <div class=""d-flex flex-stack flex-row cursor-pointer"" data-bs-toggle=""collapse"" data-bs-target=""#kt_aside_secondary_token_2"">
            <div class=""d-flex align-items-center me-2"">
                <img src=""assets/media/coins/ethereum.svg"" class=""rounded-circle h-45px me-3"" alt=""token"">
                <div class=""d-flex flex-column"">
                    <div class=""text-dark fw-bolder fs-3"">Ethereum</div>
                    <div class=""d-flex align-items-center"">
                        <div class=""text-muted fw-normal fs-6 me-1"">$8,510.24</div>
                        <div class=""d-inline-flex align-items-center text-danger fw-bolder fs-6""><i class=""fa-solid fa-arrow-down fs-7 me-1""></i>18.4%</div>
                    </div>
                </div>
            </div>
            <div class=""d-flex flex-column align-items-end justify-content-center"">
                <div class=""text-dark fw-bolder fs-3"">$85,102.40</div>
                <div class=""text-muted fw-normal fs-6"">10.00 ETH</div>
            </div>
        </div>
        <div class=""collapse"" id=""kt_aside_secondary_token_2""></div>
    </div>

    <div class=""card p-5 mb-5"">
        <div class=""d-flex flex-stack flex-row cursor-pointer"" data-bs-toggle=""collapse"" data-bs-target=""#kt_aside_secondary_token_3"">
            <div class=""d-flex align-items-center me-2"">
                <img src=""assets/media/coins/cardano.svg"" class=""rounded-circle h-45px me-3"" alt=""token"">
                <div class=""d-flex flex-column"">
                    <div class=""text-dark fw-bolder fs-3"">Cardano</div>
                    <div class=""d-flex align-items-center"">
                        <div class=""text-muted fw-normal fs-6 me-1"">$4,55</div>
                        <div class=""d-inline-flex align-items-center text-success fw-bolder fs-6""><i class=""fa-solid fa-arrow-up fs-7 me-1""></i>3.1%</div>
                    </div>
                </div>
            </div>
            <div class=""d-flex flex-column align-items-end justify-content-center"">
                <div class=""text-dark fw-bolder fs-3"">$49,417,73</div>
                <div class=""text-muted fw-normal fs-6"">1086.38 ADA</div>
            </div>
        </div>
        <div class=""collapse"" id=""kt_aside_secondary_token_3""></div>
    </div>

    <div class=""card p-5 mb-5"">
        <div class=""d-flex flex-stack flex-row cursor-pointer"" data-bs-toggle=""collapse"" data-bs-target=""#kt_aside_secondary_token_4"">
            <div class=""d-flex align-items-center me-2"">
                <img src=""assets/media/coins/bkb-coin.svg"" class=""rounded-circle h-45px me-3"" alt=""token"">
                <div class=""d-flex flex-column"">
                    <div class=""text-dark fw-bolder fs-3"">BKB Coin</div>
                    <div class=""d-flex align-items-center"">
                        <div class=""text-muted fw-normal fs-6 me-1"">$126.60</div>
                        <div class=""d-inline-flex align-items-center text-success fw-bolder fs-6""><i class=""fa-solid fa-arrow-up fs-7 me-1""></i>8.2%</div>
                    </div>
                </div>
            </div>
            <div class=""d-flex flex-column align-items-end justify-content-center"">
                <div class=""text-dark fw-bolder fs-3"">$45,649,03</div>
                <div class=""text-muted fw-normal fs-6"">123.61 BKB</div>
            </div>
        </div>
        <div class=""collapse"" id=""kt_aside_secondary_token_4""></div>
    </div>

    <div class=""card p-5 mb-5"">
        <div class=""d-flex flex-stack flex-row cursor-pointer"" data-bs-toggle=""collapse"" data-bs-target=""#kt_aside_secondary_token_5"">
            <div class=""d-flex align-items-center me-2"">
                <img src=""assets/media/coins/floki-inu.svg"" class=""rounded-circle h-45px me-3"" alt=""token"">
                <div class=""d-flex flex-column"">
                    <div class=""text-dark fw-bolder fs-3"">Floki Inu</div>
                    <div class=""d-flex align-items-center"">
                        <div class=""text-muted fw-normal fs-6 me-1"">$0.000462</div>
                        <div class=""d-inline-flex align-items-center text-danger fw-bolder fs-6""><i class=""fa-solid fa-arrow-down fs-7 me-1""></i>3.7%</div>
                    </div>
                </div>
            </div>
            <div class=""d-flex flex-column align-items-end justify-content-center"">
                <div class=""text-dark fw-bolder fs-3"">$33,982,42</div>
                <div class=""text-muted fw-normal fs-6"">51.91M FLOKI</div>
            </div>
        </div>
        <div class=""collapse"" id=""kt_aside_secondary_token_5""></div>
    </div>

    <div class=""card p-5 mb-5"">
        <div class=""d-flex flex-stack flex-row cursor-pointer"" data-bs-toggle=""collapse"" data-bs-target=""#kt_aside_secondary_token_6"">
            <div class=""d-flex align-items-center me-2"">
                <img src=""assets/media/coins/polkadot.svg"" class=""rounded-circle h-45px me-3"" alt=""token"">
                <div class=""d-flex flex-column"">
                    <div class=""text-dark fw-bolder fs-3"">Polkadot</div>
                    <div class=""d-flex align-items-center"">
                        <div class=""text-muted fw-normal fs-6 me-1"">$64.41</div>
                        <div class=""d-inline-flex align-items-center text-success fw-bolder fs-6""><i class=""fa-solid fa-arrow-up fs-7 me-1""></i>4.2%</div>
                    </div>
                </div>
            </div>
            <div class=""d-flex flex-column align-items-end justify-content-center"">
                <div class=""text-dark fw-bolder fs-3"">$25,309,96</div>
                <div class=""text-muted fw-normal fs-6"">82.44 DOT</div>
            </div>
        </div>
        <div class=""collapse"" id=""kt_aside_secondary_token_6""></div>
    </div>

</div>
</div>";

        /// <summary>
        /// Collectibles pane, which lacks active show and stays hidden until its tab is chosen. It
        /// holds six cards, each with a toggle button aimed at its own kt_aside_secondary_nft_N
        /// collapse div. Only the first card's collapse div contains item rows; the other collapse
        /// divs are empty. Like the tokens pane, its scroll attributes depend on the toolbar and
        /// tab-strip ids.
        /// </summary>
        private const string NftsTabMarkup = @"<div class=""tab-pane fade"" id=""kt_aside_secondary_tabs_nfts"">
<div id=""kt_aside_secondary_nfts"" class=""hover-scroll-overlay-y pe-lg-6 me-lg-n6"" data-kt-scroll=""true"" data-kt-scroll-height=""auto"" data-kt-scroll-dependencies=""#kt_aside_secondary_toolbar, #kt_aside_secondary_tabs"" data-kt-scroll-wrappers=""#kt_aside_secondary_nfts"" data-kt-scroll-offset=""30px"">

    <div class=""card p-5 mb-5"">
        <div class=""d-flex align-items-stretch flex-row"">
            <img src=""assets/media/nfts/Kronocite.jpg"" class=""rounded h-60px me-4"" alt=""token"">
            <div class=""d-flex flex-stack flex-grow-1 me-3"">
                <div class=""d-flex flex-column"">
                    <a href=""#"" class=""text-dark text-hover-primary fw-bolder fs-3"">Lunar Crystals</a>
                    <div class=""text-muted fw-normal fs-6"">3 items</div>
                </div>
                <span class=""badge badge-light-primary fw-boldest fs-8 text-uppercase py-2 px-3 align-self-start mt-2"">BSC</span>
            </div>
            <button class=""toggle collapsible collapsed btn btn-flex flex-center btn-light btn-color-muted btn-active-color-dark w-25px rounded-3 p-0"" data-bs-toggle=""collapse"" data-bs-target=""#kt_aside_secondary_nft_0"">
                <i class=""fa-solid fa-angle-down fs-6 toggle-off""></i>
                <i class=""fa-solid fa-angle-up fs-6 toggle-on""></i>
            </button>
        </div>
        <div class=""collapse"" id=""kt_aside_secondary_nft_0"">
            <div class=""overflow-hidden rounded-3 mt-5"">
                <div class=""bg-light d-flex align-items-center"">
                    <div class=""w-125px h-125px rounded-3 bgi-no-repeat bgi-size-cover"" style=""background-image: url(assets/media/nfts/Zorene.jpg)""></div>
                    <div class=""d-flex flex-column flex-grow-1 p-5"">
                        <div class=""d-flex flex-column mb-2"">
                            <a href=""#"" class=""text-dark text-hover-primary fw-bolder fs-3"">Zorene</a>
                            <div class=""text-muted fw-normal fs-6"">#447</div>
                        </div>
                        <div class=""d-flex gap-2"">
                            <span class=""badge badge-light-dark fw-boldest fs-8 py-2 px-3"">For Sale</span>
                            <span class=""badge badge-light-success fw-boldest fs-8 py-2 px-3"">2 Offers</span>
                        </div>
                    </div>
                </div>
            </div>
            <div class=""overflow-hidden rounded-3 mt-5"">
                <div class=""bg-light d-flex align-items-center"">
                    <div class=""w-125px h-125px rounded-3 bgi-no-repeat bgi-size-cover"" style=""background-image: url(assets/media/nfts/LuniteShimmer.jpg)""></div>
                    <div class=""d-flex flex-column flex-grow-1 p-5"">
                        <div class=""d-flex flex-column mb-2"">
                            <a href=""#"" class=""text-dark text-hover-primary fw-bolder fs-3"">Lunite</a>
                            <div class=""text-muted fw-normal fs-6"">#448</div>
                        </div>
                    </div>
                </div>
            </div>
            <div class=""overflow-hidden rounded-3 mt-5"">
                <div class=""bg-light d-flex align-items-center"">
                    <div class=""w-125px h-125px rounded-3 bgi-no-repeat bgi-size-cover"" style=""background-image: url(assets/media/nfts/Kronocite.jpg)""></div>
                    <div class=""d-flex flex-column flex-grow-1 p-5"">
                        <div class=""d-flex flex-column mb-2"">
                            <a href=""#"" class=""text-dark text-hover-primary fw-bolder fs-3"">Kronocite</a>
                            <div class=""text-muted fw-normal fs-6"">#449</div>
                        </div>
                    </div>
                </div>
            </div>
        </div>
    </div>

    <div class=""card p-5 mb-5"">
        <div class=""d-flex align-items-stretch flex-row"">
            <img src=""assets/media/nfts/2.png"" class=""rounded h-60px me-4"" alt=""token"">
            <div class=""d-flex flex-stack flex-grow-1 me-3"">
                <div class=""d-flex flex-column"">
                    <a href=""#"" class=""text-dark text-hover-primary fw-bolder fs-3"">Makeverse</a>
                    <div class=""text-muted fw-normal fs-6"">2 items</div>
                </div>
                <span class=""badge badge-light-primary fw-boldest fs-8 text-uppercase py-2 px-3 align-self-start mt-2"">ETH</span>
            </div>
            <button class=""toggle collapsible collapsed btn btn-flex flex-center btn-light btn-color-muted btn-active-color-dark w-25px rounded-3 p-0"" data-bs-toggle=""collapse"" data-bs-target=""#kt_aside_secondary_nft_1"">
                <i class=""fa-solid fa-angle-down fs-6 toggle-off""></i>
                <i class=""fa-solid fa-angle-up fs-6 toggle-on""></i>
            </button>
        </div>
        <div class=""collapse"" id=""kt_aside_secondary_nft_1""></div>
    </div>

    <div class=""card p-5 mb-5"">
        <div class=""d-flex align-items-stretch flex-row"">
            <img src=""assets/media/nfts/3.png"" class=""rounded h-60px me-4"" alt=""token"">
            <div class=""d-flex flex-stack flex-grow-1 me-3"">
                <div class=""d-flex flex-column"">
                    <a href=""#"" class=""text-dark text-hover-primary fw-bolder fs-3"">Makeverse</a>
                    <div class=""text-muted fw-normal fs-6"">2 items</div>
                </div>
                <span class=""badge badge-light-primary fw-boldest fs-8 text-uppercase py-2 px-3 align-self-start mt-2"">ETH</span>
            </div>
            <button class=""toggle collapsible collapsed btn btn-flex flex-center btn-light btn-color-muted btn-active-color-dark w-25px rounded-3 p-0"" data-bs-toggle=""collapse"" data-bs-target=""#kt_aside_secondary_nft_2"">
                <i class=""fa-solid fa-angle-down fs-6 toggle-off""></i>
                <i class=""fa-solid fa-angle-up fs-6 toggle-on""></i>
            </button>
        </div>
        <div class=""collapse"" id=""kt_aside_secondary_nft_2""></div>
    </div>

    <div class=""card p-5 mb-5"">
        <div class=""d-flex align-items-stretch flex-row"">
            <img src=""assets/media/nfts/4.png"" class=""rounded h-60px me-4"" alt=""token"">
            <div class=""d-flex flex-stack flex-grow-1 me-3"">
                <div class=""d-flex flex-column"">
                    <a href=""#"" class=""text-dark text-hover-primary fw-bolder fs-3"">Doodles</a>
                    <div class=""text-muted fw-normal fs-6"">2 items</div>
                </div>
                <span class=""badge badge-light-primary fw-boldest fs-8 text-uppercase py-2 px-3 align-self-start mt-2"">ETH</span>
            </div>
            <button class=""toggle collapsible collapsed btn btn-flex flex-center btn-light btn-color-muted btn-active-color-dark w-25px rounded-3 p-0"" data-bs-toggle=""collapse"" data-bs-target=""#kt_aside_secondary_nft_3"">
                <i class=""fa-solid fa-angle-down fs-6 toggle-off""></i>
                <i class=""fa-solid fa-angle-up fs-6 toggle-on""></i>
            </button>
        </div>
        <div class=""collapse"" id=""kt_aside_secondary_nft_3""></div>
    </div>

    <div class=""card p-5 mb-5"">
        <div class=""d-flex align-items-stretch flex-row"">
            <img src=""assets/media/nfts/5.png"" class=""rounded h-60px me-4"" alt=""token"">
            <div class=""d-flex flex-stack flex-grow-1 me-3"">
                <div class=""d-flex flex-column"">
                    <a href=""#"" class=""text-dark text-hover-primary fw-bolder fs-3"">CyberKongz</a>
                    <div class=""text-muted fw-normal fs-6"">3 items</div>
                </div>
                <span class=""badge badge-light-primary fw-boldest fs-8 text-uppercase py-2 px-3 align-self-start mt-2"">ETH</span>
            </div>
            <button class=""toggle collapsible collapsed btn btn-flex flex-center btn-light btn-color-muted btn-active-color-dark w-25px rounded-3 p-0"" data-bs-toggle=""collapse"" data-bs-target=""#kt_aside_secondary_nft_4"">
                <i class=""fa-solid fa-angle-down fs-6 toggle-off""></i>
                <i class=""fa-solid fa-angle-up fs-6 toggle-on""></i>
            </button>
        </div>
        <div class=""collapse"" id=""kt_aside_secondary_nft_4""></div>
    </div>

    <div class=""card p-5 mb-5"">
        <div class=""d-flex align-items-stretch flex-row"">
            <img src=""assets/media/nfts/3.png"" class=""rounded h-60px me-4"" alt=""token"">
            <div class=""d-flex flex-stack flex-grow-1 me-3"">
                <div class=""d-flex flex-column"">
                    <a href=""#"" class=""text-dark text-hover-primary fw-bolder fs-3"">CryptoPunks</a>
                    <div class=""text-muted fw-normal fs-6"">1 items</div>
                </div>
                <span class=""badge badge-light-primary fw-boldest fs-8 text-uppercase py-2 px-3 align-self-start mt-2"">ETH</span>
            </div>
            <button class=""toggle collapsible collapsed btn btn-flex flex-center btn-light btn-color-muted btn-active-color-dark w-25px rounded-3 p-0"" data-bs-toggle=""collapse"" data-bs-target=""#kt_aside_secondary_nft_5"">
                <i class=""fa-solid fa-angle-down fs-6 toggle-off""></i>
                <i class=""fa-solid fa-angle-up fs-6 toggle-on""></i>
            </button>
        </div>
        <div class=""collapse"" id=""kt_aside_secondary_nft_5""></div>
    </div>

</div>
</div>";

        /// <summary>
        /// Composed at compile time from the other constants, in the order tab strip, then a
        /// tab-content wrapper, then both panes. The trailing two closing div tags close the
        /// tab-content wrapper and the kt_aside_secondary_content div opened at the start, so the
        /// open and close tags must stay balanced if pieces are added.
        /// </summary>
        private const string SecondaryContentMarkup =
            @"<div class=""flex-column-fluid px-7 py-5"" id=""kt_aside_secondary_content"">"
            + TabsMarkup
            + @"<div class=""tab-content"">"
            + TokensTabMarkup
            + NftsTabMarkup
            + "</div></div>";

        #endregion

        #region Fields

        /// <summary>
        /// Kept in a field so Dispose can remove the same delegate.
        /// </summary>
        private PropertyChangedEventHandler stateChangedHandler;

        #endregion

        #region Injected Properties

        /// <summary>
        /// Shared state whose PropertyChanged event drives redraws. It is kept beyond this
        /// component's lifetime, so the handler added to it must be removed in Dispose.
        /// </summary>
        [Inject] private LunarAppState appState { get; set; }

        /// <summary>
        /// Used only in OnAfterRenderAsync to call the page's global initialiser functions by their
        /// dotted names.
        /// </summary>
        [Inject] private IJSRuntime JS { get; set; }

        #endregion

        #region Component Events

        /// <inheritdoc />
        protected override async Task OnInitializedAsync()
        {
            // Any property change on the shared app state triggers a full redraw of the drawer.
            // OnAfterRenderAsync then re-runs every script initialiser. Dispose removes the handler.
            stateChangedHandler = (sender, e) =>
            {
                // Queues a re-render of this component only. The render then triggers
                // OnAfterRenderAsync, so each app-state property change also causes all six
                // JavaScript initialisers to run again.
                StateHasChanged();
            };
            // Subscribes with the stored delegate rather than an inline lambda, because a new
            // lambda in Dispose would be a different instance and would not remove this one.
            appState.PropertyChanged += stateChangedHandler;

            // Awaits a task that is already complete, so the method finishes synchronously after
            // subscribing and no awaited work delays the first render.
            await Task.FromResult(0);
        }

        /// <inheritdoc />
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs after every render, not only the first, because firstRender is never checked.
            // Re-running the initialisers lets the scripts find elements that a redraw may have
            // replaced. The calls are awaited one at a time in this order, so if one fails, the
            // exception skips every call after it.
            await JS.InvokeVoidAsync("window.KTDrawer.init");
            await JS.InvokeVoidAsync("window.KTScroll.init");
            await JS.InvokeVoidAsync("window.KTToggle.init");
            await JS.InvokeVoidAsync("window.KTMenu.init");
            await JS.InvokeVoidAsync("window.KTLayoutAside.init");
            // Comes last, after the markup is in the DOM, so the select element marked
            // data-control="select2" exists when this initialiser looks for it.
            await JS.InvokeVoidAsync("window.KTApp.initSelect2");
        }

        #endregion

        #region Rendering

        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // AuthorizeView takes its authentication state from a cascading value supplied higher
            // in the tree and picks which of the two fragments to render. Sequence numbers 0 to 2
            // are fixed literals so the diff can match frames across renders.
            builder.OpenComponent<AuthorizeView>(0);
            // The AuthenticationState context is ignored. The lambda returns the
            // BuildAuthorizedContent method group as a RenderFragment, so authorized content is
            // the same for every user.
            builder.AddAttribute(1, "Authorized", (RenderFragment<AuthenticationState>)(context => BuildAuthorizedContent));
            // Renders an empty fragment, so an unauthenticated visitor gets no drawer markup at
            // all, not a placeholder.
            builder.AddAttribute(2, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => notAuthorizedBuilder => { }));
            // Closes the AuthorizeView component. Its two attributes must be added between
            // OpenComponent and this call.
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds the drawer inside AuthorizeView's Authorized fragment. Sequence numbers 3 to 38
        /// are literal and unique within this method, which the diff needs to match frames. Every
        /// OpenElement must be paired with a CloseElement in nesting order.
        /// </summary>
        private void BuildAuthorizedContent(RenderTreeBuilder builder)
        {
            // Outer container with id kt_aside_secondary. It stays open until the final
            // CloseElement at the end of this method, so the toolbar and the secondary content are
            // its two children.
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "id", "kt_aside_secondary");
            builder.AddAttribute(5, "class", "aside-secondary");

            // Toolbar block holding the title, the notice and the wallet selector, built as frames
            // rather than one markup string.
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "aside-secondary-toolbar px-7 pt-8 pb-7");
            // The id kt_aside_secondary_toolbar is named in data-kt-scroll-dependencies in both
            // tab panes. Changing it here without changing those attributes breaks the link
            // between them.
            builder.AddAttribute(8, "id", "kt_aside_secondary_toolbar");
            builder.AddMarkupContent(9, TitleMarkup);
            builder.AddMarkupContent(10, NoticeMarkup);

            // Input group that pairs the wallet icon with the picker. It is closed by the third of
            // the four consecutive CloseElement calls below.
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "input-group input-group-solid flex-nowrap");
            builder.AddMarkupContent(13, WalletIconMarkup);
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "overflow-hidden flex-grow-1");

            // The select is built frame by frame, not as markup, so its options are emitted as
            // escaped text. The data-control="select2" attribute is what the initSelect2 call in
            // OnAfterRenderAsync searches for.
            builder.OpenElement(16, "select");
            builder.AddAttribute(17, "class", "form-select form-select-dark form-select-solid form-select-lg ps-2 text-dark rounded-start-0");
            builder.AddAttribute(18, "data-control", "select2");
            builder.AddAttribute(19, "data-placeholder", "Select wallet");
            builder.AddAttribute(20, "data-hide-search", "true");

            // An empty first option, which Select2 uses as the slot for the data-placeholder text.
            // Removing it changes how the placeholder is shown.
            builder.OpenElement(21, "option");
            builder.CloseElement();

            // The option with value 1 carries the selected attribute, so it is the initial choice
            // when the page first renders. No handler reads the chosen value back into C#.
            builder.OpenElement(22, "option");
            builder.AddAttribute(23, "value", "1");
            builder.AddAttribute(24, "selected", "selected");
            builder.AddContent(25, "All Wallets");
            builder.CloseElement();

            // The remaining options follow the same pattern with values 2 to 5. Each keeps its own
            // pair of sequence numbers so the set of literals stays unique.
            builder.OpenElement(26, "option");
            builder.AddAttribute(27, "value", "2");
            builder.AddContent(28, "Lunar Native Wallet");
            builder.CloseElement();

            builder.OpenElement(29, "option");
            builder.AddAttribute(30, "value", "3");
            builder.AddContent(31, "Imported from TrustWallet");
            builder.CloseElement();

            builder.OpenElement(32, "option");
            builder.AddAttribute(33, "value", "4");
            builder.AddContent(34, "Imported from Coinbase Wallet");
            builder.CloseElement();

            builder.OpenElement(35, "option");
            builder.AddAttribute(36, "value", "5");
            builder.AddContent(37, "Retirement");
            builder.CloseElement();

            // The four closes unwind, in order, the select, the overflow-hidden wrapper, the input
            // group and the toolbar div. This leaves only the outer kt_aside_secondary div open
            // for the next frame.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Inserts the tab strip and both panes as one raw-HTML frame after the toolbar closes,
            // so they become a sibling of the toolbar inside the outer div.
            builder.AddMarkupContent(38, SecondaryContentMarkup);

            // Closes the kt_aside_secondary div opened at the start of this method, which balances
            // the last open element.
            builder.CloseElement();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Lets go of the shared app state, which outlives this component.
        /// </summary>
        public void Dispose()
        {
            // Removes the exact delegate stored during initialisation. After this, later app-state
            // changes no longer call StateHasChanged on this disposed component.
            appState.PropertyChanged -= stateChangedHandler;
        }

        #endregion

    }

}

#pragma warning restore 1591
