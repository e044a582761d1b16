/*
 * Application service with create, update, delete and read operations for four tenant-owned entity
 * types: Repositorio and its RepositorioColumna rows, and TipoDescripcion and its ItemDescripcion
 * rows. Each create-or-update method takes the tenant from the session, falling back to the
 * default tenant. It inserts when the input has no Id, and otherwise looks the row up by Id and
 * tenant, then updates it or inserts a fresh copy. Deleting a Repositorio or TipoDescripcion first
 * deletes the child rows that point at it by foreign-key property. Reads map entities to DTOs
 * through ObjectMapper; some queries use the context's default filters and others bypass them and
 * filter by TenantId themselves.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Abp.Application.Services.Dto;
using Abp.Domain.Repositories;
using Abp.Linq.Extensions;
using Abp.MultiTenancy;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using AutoMapper;
using System;
using System.Linq.Expressions;
using System.Linq;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule
{
    public class RepositorioAppService : GddAppServiceBase, IRepositorioAppService
    {
        /// <summary>
        /// One injected repository per entity type; the delete methods use two of them together so
        /// that child rows are removed along with their parent.
        /// </summary>
        private readonly IRepository<Repositorio> _repositorioRepository;
        private readonly IRepository<RepositorioColumna> _repositorioColumnaRepository;
        private readonly IRepository<TipoDescripcion> _tipoDescripcionRepository;
        private readonly IRepository<ItemDescripcion> _itemDescripcionRepository;

        public RepositorioAppService(IRepository<Repositorio> repositorioRepository, IRepository<RepositorioColumna> repositorioColumnaRepository, IRepository<TipoDescripcion> tipoDescripcionRepository, IRepository<ItemDescripcion> itemDescripcionRepository)
        {
            _repositorioRepository = repositorioRepository;
            _repositorioColumnaRepository = repositorioColumnaRepository;
            _tipoDescripcionRepository = tipoDescripcionRepository;
            _itemDescripcionRepository = itemDescripcionRepository;
        }

        /// <summary>
        /// Upsert for Repositorio. If the input Id is null, the mapped entity is inserted.
        /// Otherwise the row is searched by Id within the current tenant. If it is missing, the
        /// input is inserted as a new row, so an input with Id 7 and no matching row returns a DTO
        /// carrying a newly generated Id rather than 7.
        /// </summary>
        public async Task<RepositorioDto> CreateOrUpdateRepositorio([FromBody] RepositorioEditInput input)
        {
            // A host-side session has a null TenantId, so such calls read and write rows under
            // MultiTenancyConsts.DefaultTenantId instead.
            var tenantId = AbpSession.TenantId ?? MultiTenancyConsts.DefaultTenantId;
            if (input.Id == null)
            {
                var repositorio = ObjectMapper.Map<Repositorio>(input);
                repositorio.TenantId = tenantId;

                await _repositorioRepository.InsertAsync(repositorio);
                // Saving before the return mapping lets the database-generated Id be filled in on
                // the entity, so the returned DTO carries the real key.
                await CurrentUnitOfWork.SaveChangesAsync();
                return ObjectMapper.Map<RepositorioDto>(repositorio);
            }
            else
            {
                // IgnoreQueryFilters drops the context's global filters for this lookup, so the
                // explicit TenantId condition is what keeps a caller from matching another
                // tenant's row.
                var repositorio = await _repositorioRepository
                    .GetAll()
                    .IgnoreQueryFilters()
                    .Where(x => x.TenantId == tenantId)
                    .Where(x => x.Id == input.Id)
                    .FirstOrDefaultAsync();
                
                if (repositorio == null)
                {
                    repositorio = ObjectMapper.Map<Repositorio>(input);
                    repositorio.TenantId = tenantId;
                    // Resetting Id to 0 makes the entity count as transient, so
                    // InsertOrUpdateAsync inserts it instead of trying to update a row that was
                    // not found for this tenant.
                    repositorio.Id = 0;
                }
                else
                {
                    // Maps input fields onto the already tracked entity, so the save below updates
                    // that row in place; TenantId is not reassigned on this path.
                    ObjectMapper.Map(input, repositorio);
                }

                await _repositorioRepository.InsertOrUpdateAsync(repositorio);
                await CurrentUnitOfWork.SaveChangesAsync();
                return ObjectMapper.Map<RepositorioDto>(repositorio);
            }
        }

        /// <summary>
        /// Same insert-or-upsert flow as CreateOrUpdateRepositorio, applied to RepositorioColumna;
        /// an Id not found for the tenant results in a new row with a new key.
        /// </summary>
        public async Task<RepositorioColumnaDto> CreateOrUpdateRepositorioColumna(RepositorioColumnaEditInput input)
        {
            var tenantId = AbpSession.TenantId ?? MultiTenancyConsts.DefaultTenantId;
            if (input.Id == null)
            {
                var repositorioColumna = ObjectMapper.Map<RepositorioColumna>(input);
                repositorioColumna.TenantId = tenantId;

                await _repositorioColumnaRepository.InsertAsync(repositorioColumna);
                await CurrentUnitOfWork.SaveChangesAsync();
                return ObjectMapper.Map<RepositorioColumnaDto>(repositorioColumna);
            }
            else
            {
                var repositorioColumna = await _repositorioColumnaRepository
                    .GetAll()
                    .IgnoreQueryFilters()
                    .Where(x => x.TenantId == tenantId)
                    .Where(x => x.Id == input.Id)
                    .FirstOrDefaultAsync();
                
                if (repositorioColumna == null)
                {
                    repositorioColumna = ObjectMapper.Map<RepositorioColumna>(input);
                    repositorioColumna.TenantId = tenantId;
                    repositorioColumna.Id = 0;
                }
                else
                {
                    ObjectMapper.Map(input, repositorioColumna);
                }

                await _repositorioColumnaRepository.InsertOrUpdateAsync(repositorioColumna);
                await CurrentUnitOfWork.SaveChangesAsync();
                return ObjectMapper.Map<RepositorioColumnaDto>(repositorioColumna);
            }
        }

        /// <summary>
        /// Same insert-or-upsert flow as CreateOrUpdateRepositorio, applied to TipoDescripcion.
        /// </summary>
        public async Task<TipoDescripcionDto> CreateOrUpdateTipoDescripcion(TipoDescripcionEditInput input)
        {
            var tenantId = AbpSession.TenantId ?? MultiTenancyConsts.DefaultTenantId;
            if (input.Id == null)
            {
                var tipoDescripcion = ObjectMapper.Map<TipoDescripcion>(input);
                tipoDescripcion.TenantId = tenantId;

                await _tipoDescripcionRepository.InsertAsync(tipoDescripcion);
                await CurrentUnitOfWork.SaveChangesAsync();
                return ObjectMapper.Map<TipoDescripcionDto>(tipoDescripcion);
            }
            else
            {
                var tipoDescripcion = await _tipoDescripcionRepository
                    .GetAll()
                    .IgnoreQueryFilters()
                    .Where(x => x.TenantId == tenantId)
                    .Where(x => x.Id == input.Id)
                    .FirstOrDefaultAsync();
                
                if (tipoDescripcion == null)
                {
                    tipoDescripcion = ObjectMapper.Map<TipoDescripcion>(input);
                    tipoDescripcion.TenantId = tenantId;
                    tipoDescripcion.Id = 0;
                }
                else
                {
                    ObjectMapper.Map(input, tipoDescripcion);
                }

                await _tipoDescripcionRepository.InsertOrUpdateAsync(tipoDescripcion);
                await CurrentUnitOfWork.SaveChangesAsync();
                return ObjectMapper.Map<TipoDescripcionDto>(tipoDescripcion);
            }
        }

        /// <summary>
        /// Same insert-or-upsert flow as CreateOrUpdateRepositorio, applied to ItemDescripcion.
        /// </summary>
        public async Task<ItemDescripcionDto> CreateOrUpdateItemDescripcion(ItemDescripcionEditInput input)
        {
            var tenantId = AbpSession.TenantId ?? MultiTenancyConsts.DefaultTenantId;
            
            if (input.Id == null)
            {
                var itemDescripcion = ObjectMapper.Map<ItemDescripcion>(input);
                itemDescripcion.TenantId = tenantId;

                await _itemDescripcionRepository.InsertAsync(itemDescripcion);
                await CurrentUnitOfWork.SaveChangesAsync();
                return ObjectMapper.Map<ItemDescripcionDto>(itemDescripcion);
            }
            else
            {
                var itemDescripcion = await _itemDescripcionRepository
                    .GetAll()
                    .IgnoreQueryFilters()
                    .Where(x => x.TenantId == tenantId)
                    .Where(x => x.Id == input.Id)
                    .FirstOrDefaultAsync();
                
                if (itemDescripcion == null)
                {
                    itemDescripcion = ObjectMapper.Map<ItemDescripcion>(input);
                    itemDescripcion.TenantId = tenantId;
                    itemDescripcion.Id = 0;
                }
                else
                {
                    ObjectMapper.Map(input, itemDescripcion);
                }

                await _itemDescripcionRepository.InsertOrUpdateAsync(itemDescripcion);
                await CurrentUnitOfWork.SaveChangesAsync();
                return ObjectMapper.Map<ItemDescripcionDto>(itemDescripcion);
            }
        }

        /// <summary>
        /// Deletes a Repositorio together with every RepositorioColumna whose RepositorioId matches
        /// it. Nothing here calls SaveChanges, so the deletes are committed when the surrounding
        /// unit of work completes.
        /// </summary>
        public async Task DeleteRepositorio(EntityDto input)
        {
            // GetAsync throws when no visible row has this Id, so no columns are touched for an
            // unknown repository.
            var repositorio = await _repositorioRepository.GetAsync(input.Id);
            // The column query keeps the default filters, so only columns visible to the current
            // session are found and deleted.
            var repositorioColumnas = await _repositorioColumnaRepository.GetAll().Where(x => x.RepositorioId == repositorio.Id).ToListAsync();
            foreach (var repositorioColumna in repositorioColumnas)
            {
                await _repositorioColumnaRepository.DeleteAsync(repositorioColumna);
            }
            // The parent is deleted after its columns, so no column is left pointing at a removed
            // repository.
            await _repositorioRepository.DeleteAsync(repositorio);
        }

        /// <summary>
        /// Removes a single column and leaves its parent Repositorio unchanged.
        /// </summary>
        public async Task DeleteRepositorioColumna(EntityDto input)
        {
            var repositorioColumna = await _repositorioColumnaRepository.GetAsync(input.Id);
            await _repositorioColumnaRepository.DeleteAsync(repositorioColumna);
        }

        /// <summary>
        /// Deletes a TipoDescripcion after first deleting every ItemDescripcion whose
        /// TipoDescripcionId matches it, mirroring DeleteRepositorio.
        /// </summary>
        public async Task DeleteTipoDescripcion(EntityDto input)
        {
            var tipoDescripcion = await _tipoDescripcionRepository.GetAsync(input.Id);
            var itemDescripciones = await _itemDescripcionRepository.GetAll().Where(x => x.TipoDescripcionId == tipoDescripcion.Id).ToListAsync();
            foreach (var itemDescripcion in itemDescripciones)
            {
                await _itemDescripcionRepository.DeleteAsync(itemDescripcion);
            }
            await _tipoDescripcionRepository.DeleteAsync(tipoDescripcion);
        }

        /// <summary>
        /// Removes one item only; its TipoDescripcion is left in place.
        /// </summary>
        public async Task DeleteItemDescripcion(EntityDto input)
        {
            var itemDescripcion = await _itemDescripcionRepository.GetAsync(input.Id);
            await _itemDescripcionRepository.DeleteAsync(itemDescripcion);
        }

        /// <summary>
        /// Looks the row up under the default filters, unlike the create-or-update lookups, and
        /// throws if the Id is not visible.
        /// </summary>
        public async Task<RepositorioDto> GetRepositorio(EntityDto input)
        {
            var repositorio = await _repositorioRepository.GetAsync(input.Id);
            return ObjectMapper.Map<RepositorioDto>(repositorio);
        }

        public async Task<RepositorioColumnaDto> GetRepositorioColumnaForEdit(EntityDto input)
        {
            var repositorioColumna = await _repositorioColumnaRepository.GetAsync(input.Id);
            return ObjectMapper.Map<RepositorioColumnaDto>(repositorioColumna);
        }

        /// <summary>
        /// Maps the entity back to the edit input shape, so the result can be sent straight back to
        /// CreateOrUpdateRepositorio.
        /// </summary>
        public async Task<RepositorioEditOutput> GetRepositorioForEdit(EntityDto input)
        {
            var repositorio = await _repositorioRepository.GetAsync(input.Id);


            return new RepositorioEditOutput
            {
                Repositorio = ObjectMapper.Map<RepositorioEditInput>(repositorio)
            };
        }

        /// <summary>
        /// Runs synchronously and returns every Repositorio visible under the default filters,
        /// without paging, filtering or ordering.
        /// </summary>
        public ListResultDto<RepositorioDto> GetRepositorios(RepositoriosInput input)
        {
            var repositorios = _repositorioRepository.GetAllList();

            return new ListResultDto<RepositorioDto>(ObjectMapper.Map<List<RepositorioDto>>(repositorios));
        }

        /// <summary>
        /// Same edit-shape read as GetRepositorioForEdit, for TipoDescripcion.
        /// </summary>
        public async Task<TipoDescripcionEditOutput> GetTipoDescripcionForEdit(EntityDto input)
        {
            var tipoDescripcion = await _tipoDescripcionRepository.GetAsync(input.Id);


            return new TipoDescripcionEditOutput
            {
                TipoDescripcion = ObjectMapper.Map<TipoDescripcionEditInput>(tipoDescripcion)
            };
        }

        /// <summary>
        /// Lists the current tenant's description types sorted by Descripcion. No Skip or Take is
        /// applied, so totalCount equals the number of items returned.
        /// </summary>
        [HttpPost]
        public async Task<PagedResultDto<TipoDescripcionDto>> GetTiposDescripcion(TiposDescripcionInput input)
        {
            var tenantId = AbpSession.TenantId ?? MultiTenancyConsts.DefaultTenantId;
            // Filters are bypassed here as well; the TenantId condition alone limits the rows to
            // the caller's tenant.
            var query = _tipoDescripcionRepository.GetAll().IgnoreQueryFilters().Where(x => x.TenantId == tenantId);

            // The count and the list are two separate queries over the same filter, so a row
            // written between them can make them differ.
            var totalCount = await query.CountAsync();
            var tipos = await query.OrderBy(x => x.Descripcion).ToListAsync();

            return new PagedResultDto<TipoDescripcionDto>(totalCount, ObjectMapper.Map<List<TipoDescripcionDto>>(tipos));
        }

        public async Task<ItemDescripcionDto> GetItemDescripcionForEdit(EntityDto input)
        {
            var itemDescripcion = await _itemDescripcionRepository.GetAsync(input.Id);
            return ObjectMapper.Map<ItemDescripcionDto>(itemDescripcion);
        }

        /// <summary>
        /// Lists the current tenant's items sorted by Descripcion, optionally narrowed to those
        /// whose Descripcion contains input.Filter.
        /// </summary>
        [HttpPost]
        public async Task<PagedResultDto<ItemDescripcionDto>> GetItemsDescripcion(ItemsDescripcionInput input)
        {
            var tenantId = AbpSession.TenantId ?? MultiTenancyConsts.DefaultTenantId;
            var query = _itemDescripcionRepository.GetAll().IgnoreQueryFilters().Where(x => x.TenantId == tenantId);

            // A null, empty or whitespace-only filter such as "  " skips the Contains condition,
            // so all of the tenant's items are returned.
            if (!string.IsNullOrWhiteSpace(input.Filter))
            {
                query = query.Where(x => x.Descripcion.Contains(input.Filter));
            }

            var totalCount = await query.CountAsync();
            var items = await query.OrderBy(x => x.Descripcion).ToListAsync();

            return new PagedResultDto<ItemDescripcionDto>(totalCount, ObjectMapper.Map<List<ItemDescripcionDto>>(items));
        }

        /// <summary>
        /// Returns the description types whose EmpresaId matches. Tenant scoping comes only from
        /// the default filters here, since no explicit TenantId condition is added.
        /// </summary>
        [HttpGet]
        public async Task<ListResultDto<TipoDescripcionDto>> GetTiposDescripcionPorEmpresa(long empresaId)
        {
            var tipos = await _tipoDescripcionRepository.GetAll().Where(x => x.EmpresaId == empresaId).ToListAsync();

            return new ListResultDto<TipoDescripcionDto>(ObjectMapper.Map<List<TipoDescripcionDto>>(tipos));
        }
    }
}
